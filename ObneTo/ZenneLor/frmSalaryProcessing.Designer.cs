namespace ZenneLor
{
    partial class frmSalaryProcessing
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpEmployee = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbEmployee = new System.Windows.Forms.ComboBox();
            this.cmbMonth = new System.Windows.Forms.ComboBox();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.grpSalary = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBasicSalary = new System.Windows.Forms.TextBox();
            this.txtHRA = new System.Windows.Forms.TextBox();
            this.txtDA = new System.Windows.Forms.TextBox();
            this.txtOtherAllowance = new System.Windows.Forms.TextBox();
            this.grpAttendance = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtLeaveDays = new System.Windows.Forms.TextBox();
            this.txtAbsentDays = new System.Windows.Forms.TextBox();
            this.txtAbsentDeduction = new System.Windows.Forms.TextBox();
            this.grpDeduction = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPF = new System.Windows.Forms.TextBox();
            this.txtESI = new System.Windows.Forms.TextBox();
            this.txtOtherDeduction = new System.Windows.Forms.TextBox();
            this.grpSummary = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotalEarnings = new System.Windows.Forms.TextBox();
            this.txtTotalDeductions = new System.Windows.Forms.TextBox();
            this.txtNetSalary = new System.Windows.Forms.TextBox();
            this.btnProcess = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgvSalary = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.gpDate = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.dtpProcessDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.grpEmployee.SuspendLayout();
            this.grpSalary.SuspendLayout();
            this.grpAttendance.SuspendLayout();
            this.grpDeduction.SuspendLayout();
            this.grpSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalary)).BeginInit();
            this.panel1.SuspendLayout();
            this.gpDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEmployee
            // 
            this.grpEmployee.BackColor = System.Drawing.SystemColors.Window;
            this.grpEmployee.Controls.Add(this.label4);
            this.grpEmployee.Controls.Add(this.label2);
            this.grpEmployee.Controls.Add(this.label3);
            this.grpEmployee.Controls.Add(this.cmbEmployee);
            this.grpEmployee.Controls.Add(this.cmbMonth);
            this.grpEmployee.Controls.Add(this.txtYear);
            this.grpEmployee.Location = new System.Drawing.Point(11, 58);
            this.grpEmployee.Name = "grpEmployee";
            this.grpEmployee.Size = new System.Drawing.Size(291, 130);
            this.grpEmployee.TabIndex = 0;
            this.grpEmployee.TabStop = false;
            this.grpEmployee.Text = "Employee Info";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(165, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "Year";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Employee ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Month";
            // 
            // cmbEmployee
            // 
            this.cmbEmployee.Location = new System.Drawing.Point(11, 38);
            this.cmbEmployee.Name = "cmbEmployee";
            this.cmbEmployee.Size = new System.Drawing.Size(265, 23);
            this.cmbEmployee.TabIndex = 0;
            // 
            // cmbMonth
            // 
            this.cmbMonth.Location = new System.Drawing.Point(11, 88);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(123, 23);
            this.cmbMonth.TabIndex = 1;
            // 
            // txtYear
            // 
            this.txtYear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtYear.Location = new System.Drawing.Point(165, 88);
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new System.Drawing.Size(111, 23);
            this.txtYear.TabIndex = 2;
            this.txtYear.Text = "2025";
            // 
            // grpSalary
            // 
            this.grpSalary.BackColor = System.Drawing.SystemColors.Window;
            this.grpSalary.Controls.Add(this.label8);
            this.grpSalary.Controls.Add(this.label7);
            this.grpSalary.Controls.Add(this.label6);
            this.grpSalary.Controls.Add(this.label5);
            this.grpSalary.Controls.Add(this.txtBasicSalary);
            this.grpSalary.Controls.Add(this.txtHRA);
            this.grpSalary.Controls.Add(this.txtDA);
            this.grpSalary.Controls.Add(this.txtOtherAllowance);
            this.grpSalary.Location = new System.Drawing.Point(318, 58);
            this.grpSalary.Name = "grpSalary";
            this.grpSalary.Size = new System.Drawing.Size(322, 130);
            this.grpSalary.TabIndex = 1;
            this.grpSalary.TabStop = false;
            this.grpSalary.Text = "Salary Structure";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(167, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 15);
            this.label8.TabIndex = 8;
            this.label8.Text = "Other Allowance";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 15);
            this.label7.TabIndex = 7;
            this.label7.Text = "DA";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(167, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 15);
            this.label6.TabIndex = 6;
            this.label6.Text = "HRA";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 15);
            this.label5.TabIndex = 5;
            this.label5.Text = "Basic Salary";
            // 
            // txtBasicSalary
            // 
            this.txtBasicSalary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBasicSalary.Location = new System.Drawing.Point(10, 38);
            this.txtBasicSalary.Name = "txtBasicSalary";
            this.txtBasicSalary.Size = new System.Drawing.Size(140, 23);
            this.txtBasicSalary.TabIndex = 0;
            // 
            // txtHRA
            // 
            this.txtHRA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHRA.Location = new System.Drawing.Point(167, 38);
            this.txtHRA.Name = "txtHRA";
            this.txtHRA.Size = new System.Drawing.Size(140, 23);
            this.txtHRA.TabIndex = 1;
            // 
            // txtDA
            // 
            this.txtDA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDA.Location = new System.Drawing.Point(10, 88);
            this.txtDA.Name = "txtDA";
            this.txtDA.Size = new System.Drawing.Size(140, 23);
            this.txtDA.TabIndex = 2;
            // 
            // txtOtherAllowance
            // 
            this.txtOtherAllowance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOtherAllowance.Location = new System.Drawing.Point(167, 88);
            this.txtOtherAllowance.Name = "txtOtherAllowance";
            this.txtOtherAllowance.Size = new System.Drawing.Size(140, 23);
            this.txtOtherAllowance.TabIndex = 3;
            // 
            // grpAttendance
            // 
            this.grpAttendance.BackColor = System.Drawing.SystemColors.Window;
            this.grpAttendance.Controls.Add(this.label17);
            this.grpAttendance.Controls.Add(this.label16);
            this.grpAttendance.Controls.Add(this.label15);
            this.grpAttendance.Controls.Add(this.txtLeaveDays);
            this.grpAttendance.Controls.Add(this.txtAbsentDays);
            this.grpAttendance.Controls.Add(this.txtAbsentDeduction);
            this.grpAttendance.Location = new System.Drawing.Point(656, 116);
            this.grpAttendance.Name = "grpAttendance";
            this.grpAttendance.Size = new System.Drawing.Size(379, 72);
            this.grpAttendance.TabIndex = 2;
            this.grpAttendance.TabStop = false;
            this.grpAttendance.Text = "Attendance";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(265, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(102, 15);
            this.label17.TabIndex = 7;
            this.label17.Text = "Absent Deduction";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(141, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 15);
            this.label16.TabIndex = 6;
            this.label16.Text = "Absent Days";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(17, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 15);
            this.label15.TabIndex = 5;
            this.label15.Text = "Leave Days";
            // 
            // txtLeaveDays
            // 
            this.txtLeaveDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLeaveDays.Location = new System.Drawing.Point(17, 38);
            this.txtLeaveDays.Name = "txtLeaveDays";
            this.txtLeaveDays.Size = new System.Drawing.Size(100, 23);
            this.txtLeaveDays.TabIndex = 0;
            // 
            // txtAbsentDays
            // 
            this.txtAbsentDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAbsentDays.Location = new System.Drawing.Point(141, 38);
            this.txtAbsentDays.Name = "txtAbsentDays";
            this.txtAbsentDays.Size = new System.Drawing.Size(100, 23);
            this.txtAbsentDays.TabIndex = 1;
            // 
            // txtAbsentDeduction
            // 
            this.txtAbsentDeduction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAbsentDeduction.Location = new System.Drawing.Point(265, 38);
            this.txtAbsentDeduction.Name = "txtAbsentDeduction";
            this.txtAbsentDeduction.Size = new System.Drawing.Size(100, 23);
            this.txtAbsentDeduction.TabIndex = 2;
            // 
            // grpDeduction
            // 
            this.grpDeduction.BackColor = System.Drawing.SystemColors.Window;
            this.grpDeduction.Controls.Add(this.label11);
            this.grpDeduction.Controls.Add(this.label10);
            this.grpDeduction.Controls.Add(this.label9);
            this.grpDeduction.Controls.Add(this.txtPF);
            this.grpDeduction.Controls.Add(this.txtESI);
            this.grpDeduction.Controls.Add(this.txtOtherDeduction);
            this.grpDeduction.Location = new System.Drawing.Point(11, 193);
            this.grpDeduction.Name = "grpDeduction";
            this.grpDeduction.Size = new System.Drawing.Size(291, 120);
            this.grpDeduction.TabIndex = 3;
            this.grpDeduction.TabStop = false;
            this.grpDeduction.Text = "Deductions";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 15);
            this.label11.TabIndex = 7;
            this.label11.Text = "Other Deduction";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(165, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(22, 15);
            this.label10.TabIndex = 6;
            this.label10.Text = "ESI";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 15);
            this.label9.TabIndex = 5;
            this.label9.Text = "PF";
            // 
            // txtPF
            // 
            this.txtPF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPF.Location = new System.Drawing.Point(11, 36);
            this.txtPF.Name = "txtPF";
            this.txtPF.Size = new System.Drawing.Size(123, 23);
            this.txtPF.TabIndex = 0;
            // 
            // txtESI
            // 
            this.txtESI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtESI.Location = new System.Drawing.Point(165, 36);
            this.txtESI.Name = "txtESI";
            this.txtESI.Size = new System.Drawing.Size(111, 23);
            this.txtESI.TabIndex = 1;
            this.txtESI.TextChanged += new System.EventHandler(this.txtESI_TextChanged);
            // 
            // txtOtherDeduction
            // 
            this.txtOtherDeduction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOtherDeduction.Location = new System.Drawing.Point(11, 87);
            this.txtOtherDeduction.Name = "txtOtherDeduction";
            this.txtOtherDeduction.Size = new System.Drawing.Size(265, 23);
            this.txtOtherDeduction.TabIndex = 2;
            // 
            // grpSummary
            // 
            this.grpSummary.BackColor = System.Drawing.SystemColors.Window;
            this.grpSummary.Controls.Add(this.label14);
            this.grpSummary.Controls.Add(this.label13);
            this.grpSummary.Controls.Add(this.label12);
            this.grpSummary.Controls.Add(this.txtTotalEarnings);
            this.grpSummary.Controls.Add(this.txtTotalDeductions);
            this.grpSummary.Controls.Add(this.txtNetSalary);
            this.grpSummary.Location = new System.Drawing.Point(318, 194);
            this.grpSummary.Name = "grpSummary";
            this.grpSummary.Size = new System.Drawing.Size(322, 120);
            this.grpSummary.TabIndex = 4;
            this.grpSummary.TabStop = false;
            this.grpSummary.Text = "Summary";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 15);
            this.label14.TabIndex = 7;
            this.label14.Text = "Net Salary";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(167, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(96, 15);
            this.label13.TabIndex = 6;
            this.label13.Text = "Total Deductions";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 15);
            this.label12.TabIndex = 5;
            this.label12.Text = "Total Earnings";
            // 
            // txtTotalEarnings
            // 
            this.txtTotalEarnings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalEarnings.Location = new System.Drawing.Point(10, 36);
            this.txtTotalEarnings.Name = "txtTotalEarnings";
            this.txtTotalEarnings.Size = new System.Drawing.Size(140, 23);
            this.txtTotalEarnings.TabIndex = 0;
            // 
            // txtTotalDeductions
            // 
            this.txtTotalDeductions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalDeductions.Location = new System.Drawing.Point(167, 36);
            this.txtTotalDeductions.Name = "txtTotalDeductions";
            this.txtTotalDeductions.Size = new System.Drawing.Size(140, 23);
            this.txtTotalDeductions.TabIndex = 1;
            // 
            // txtNetSalary
            // 
            this.txtNetSalary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNetSalary.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtNetSalary.Location = new System.Drawing.Point(10, 85);
            this.txtNetSalary.Name = "txtNetSalary";
            this.txtNetSalary.Size = new System.Drawing.Size(297, 27);
            this.txtNetSalary.TabIndex = 2;
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.SystemColors.Window;
            this.btnProcess.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnProcess.Location = new System.Drawing.Point(643, 217);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(170, 35);
            this.btnProcess.TabIndex = 5;
            this.btnProcess.Text = "Process Salary";
            this.btnProcess.UseVisualStyleBackColor = false;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Window;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(845, 218);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(170, 35);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save Salary";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dgvSalary
            // 
            this.dgvSalary.AllowUserToAddRows = false;
            this.dgvSalary.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSalary.Location = new System.Drawing.Point(11, 325);
            this.dgvSalary.Name = "dgvSalary";
            this.dgvSalary.ReadOnly = true;
            this.dgvSalary.Size = new System.Drawing.Size(1024, 279);
            this.dgvSalary.TabIndex = 7;
            this.dgvSalary.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSalary_CellClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightCyan;
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.gpDate);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.grpEmployee);
            this.panel1.Controls.Add(this.dgvSalary);
            this.panel1.Controls.Add(this.grpSalary);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.grpAttendance);
            this.panel1.Controls.Add(this.btnProcess);
            this.panel1.Controls.Add(this.grpDeduction);
            this.panel1.Controls.Add(this.grpSummary);
            this.panel1.Location = new System.Drawing.Point(12, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1051, 614);
            this.panel1.TabIndex = 8;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.Window;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnClear.Location = new System.Drawing.Point(746, 272);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(170, 35);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "Clear Form";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click_1);
            // 
            // gpDate
            // 
            this.gpDate.BackColor = System.Drawing.SystemColors.Window;
            this.gpDate.Controls.Add(this.label18);
            this.gpDate.Controls.Add(this.dtpProcessDate);
            this.gpDate.Location = new System.Drawing.Point(656, 58);
            this.gpDate.Name = "gpDate";
            this.gpDate.Size = new System.Drawing.Size(379, 52);
            this.gpDate.TabIndex = 13;
            this.gpDate.TabStop = false;
            this.gpDate.Text = "Date";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(25, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(132, 15);
            this.label18.TabIndex = 1;
            this.label18.Text = "Salery Processingb Date";
            // 
            // dtpProcessDate
            // 
            this.dtpProcessDate.Location = new System.Drawing.Point(167, 18);
            this.dtpProcessDate.Name = "dtpProcessDate";
            this.dtpProcessDate.Size = new System.Drawing.Size(192, 23);
            this.dtpProcessDate.TabIndex = 0;
            this.dtpProcessDate.Value = new System.DateTime(2025, 12, 25, 11, 8, 57, 0);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1045, 38);
            this.label1.TabIndex = 12;
            this.label1.Text = "🧑\u200D🎓 Staff Salary Processing";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSalaryProcessing
            // 
            this.ClientSize = new System.Drawing.Size(1075, 650);
            this.Controls.Add(this.panel1);
            this.Name = "frmSalaryProcessing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Salary Processing";
            this.grpEmployee.ResumeLayout(false);
            this.grpEmployee.PerformLayout();
            this.grpSalary.ResumeLayout(false);
            this.grpSalary.PerformLayout();
            this.grpAttendance.ResumeLayout(false);
            this.grpAttendance.PerformLayout();
            this.grpDeduction.ResumeLayout(false);
            this.grpDeduction.PerformLayout();
            this.grpSummary.ResumeLayout(false);
            this.grpSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalary)).EndInit();
            this.panel1.ResumeLayout(false);
            this.gpDate.ResumeLayout(false);
            this.gpDate.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpEmployee;
        private System.Windows.Forms.GroupBox grpSalary;
        private System.Windows.Forms.GroupBox grpAttendance;
        private System.Windows.Forms.GroupBox grpDeduction;
        private System.Windows.Forms.GroupBox grpSummary;
        private System.Windows.Forms.ComboBox cmbEmployee;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.TextBox txtBasicSalary;
        private System.Windows.Forms.TextBox txtHRA;
        private System.Windows.Forms.TextBox txtDA;
        private System.Windows.Forms.TextBox txtOtherAllowance;
        private System.Windows.Forms.TextBox txtLeaveDays;
        private System.Windows.Forms.TextBox txtAbsentDays;
        private System.Windows.Forms.TextBox txtAbsentDeduction;
        private System.Windows.Forms.TextBox txtPF;
        private System.Windows.Forms.TextBox txtESI;
        private System.Windows.Forms.TextBox txtOtherDeduction;
        private System.Windows.Forms.TextBox txtTotalEarnings;
        private System.Windows.Forms.TextBox txtTotalDeductions;
        private System.Windows.Forms.TextBox txtNetSalary;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvSalary;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gpDate;
        private System.Windows.Forms.DateTimePicker dtpProcessDate;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnClear;
    }
}
