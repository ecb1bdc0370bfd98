namespace ObneTo.Forms
{
    partial class frmFeeCollect
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            cmbStudent = new ComboBox();
            cmbClass = new ComboBox();
            cmbFeeHead = new ComboBox();
            txtDiscount = new TextBox();
            cmbPaymentMode = new ComboBox();
            dtpPaymentDate = new DateTimePicker();
            txtRemarks = new TextBox();
            btnSave = new Button();
            btnClear = new Button();
            dgvSummary = new DataGridView();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            panel1 = new Panel();
            label14 = new Label();
            label12 = new Label();
            label13 = new Label();
            lblReceiptNo = new Label();
            btnBack = new Button();
            panelGridArea = new Panel();
            dgvDetails = new DataGridView();
            cmbToMonth = new ComboBox();
            cmbFromMonth = new ComboBox();
            cmbPaymentType = new ComboBox();
            lblTotalRecords = new Label();
            label11 = new Label();
            btnUpdate = new Button();
            btnDelete = new Button();
            btnEdit = new Button();
            txtSearch = new TextBox();
            lblAmount = new Label();
            lblFeeAmt = new Label();
            label10 = new Label();
            label9 = new Label();
            label8 = new Label();
            txtQty = new TextBox();
            btnAddFee = new Button();
            btnClose = new Button();
            btnPrint = new Button();
            lblTitle = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvSummary).BeginInit();
            panel1.SuspendLayout();
            panelGridArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvDetails).BeginInit();
            SuspendLayout();
            // 
            // cmbStudent
            // 
            cmbStudent.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStudent.Font = new Font("Segoe UI", 10F);
            cmbStudent.Location = new Point(73, 84);
            cmbStudent.Name = "cmbStudent";
            cmbStudent.Size = new Size(287, 25);
            cmbStudent.TabIndex = 1;
            cmbStudent.SelectedIndexChanged += cmbStudent_SelectedIndexChanged;
            // 
            // cmbClass
            // 
            cmbClass.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbClass.Font = new Font("Segoe UI", 10F);
            cmbClass.Location = new Point(73, 118);
            cmbClass.Name = "cmbClass";
            cmbClass.Size = new Size(110, 25);
            cmbClass.TabIndex = 2;
            // 
            // cmbFeeHead
            // 
            cmbFeeHead.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFeeHead.Font = new Font("Segoe UI", 10F);
            cmbFeeHead.Location = new Point(248, 118);
            cmbFeeHead.Name = "cmbFeeHead";
            cmbFeeHead.Size = new Size(112, 25);
            cmbFeeHead.TabIndex = 3;
            cmbFeeHead.SelectedIndexChanged += cmbFeeHead_SelectedIndexChanged;
            // 
            // txtDiscount
            // 
            txtDiscount.BorderStyle = BorderStyle.FixedSingle;
            txtDiscount.Font = new Font("Segoe UI", 10F);
            txtDiscount.Location = new Point(831, 118);
            txtDiscount.Name = "txtDiscount";
            txtDiscount.Size = new Size(80, 25);
            txtDiscount.TabIndex = 4;
            txtDiscount.TextChanged += txtDiscount_TextChanged;
            // 
            // cmbPaymentMode
            // 
            cmbPaymentMode.Font = new Font("Segoe UI", 10F);
            cmbPaymentMode.Items.AddRange(new object[] { "Cash", "UPI", "Bank Transfer", "Cheque" });
            cmbPaymentMode.Location = new Point(430, 84);
            cmbPaymentMode.Name = "cmbPaymentMode";
            cmbPaymentMode.Size = new Size(110, 25);
            cmbPaymentMode.TabIndex = 5;
            // 
            // dtpPaymentDate
            // 
            dtpPaymentDate.Font = new Font("Segoe UI", 10F);
            dtpPaymentDate.Format = DateTimePickerFormat.Short;
            dtpPaymentDate.Location = new Point(627, 84);
            dtpPaymentDate.Name = "dtpPaymentDate";
            dtpPaymentDate.Size = new Size(122, 25);
            dtpPaymentDate.TabIndex = 6;
            // 
            // txtRemarks
            // 
            txtRemarks.BorderStyle = BorderStyle.FixedSingle;
            txtRemarks.Font = new Font("Segoe UI", 10F);
            txtRemarks.Location = new Point(73, 154);
            txtRemarks.Name = "txtRemarks";
            txtRemarks.Size = new Size(287, 25);
            txtRemarks.TabIndex = 7;
            // 
            // btnSave
            // 
            btnSave.BackColor = SystemColors.Window;
            btnSave.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnSave.Location = new Point(469, 149);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(90, 30);
            btnSave.TabIndex = 8;
            btnSave.Text = "💾 Save";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += btnSave_Click;
            // 
            // btnClear
            // 
            btnClear.BackColor = SystemColors.Window;
            btnClear.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnClear.Location = new Point(815, 149);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(80, 30);
            btnClear.TabIndex = 9;
            btnClear.Text = "🧹 Clear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // dgvSummary
            // 
            dgvSummary.Location = new Point(220, 0);
            dgvSummary.Name = "dgvSummary";
            dgvSummary.Size = new Size(604, 296);
            dgvSummary.TabIndex = 38;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(21, 89);
            label1.Name = "label1";
            label1.Size = new Size(48, 15);
            label1.TabIndex = 11;
            label1.Text = "Student";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(35, 123);
            label2.Name = "label2";
            label2.Size = new Size(34, 15);
            label2.TabIndex = 12;
            label2.Text = "Class";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(189, 123);
            label3.Name = "label3";
            label3.Size = new Size(56, 15);
            label3.TabIndex = 13;
            label3.Text = "Fee Head";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(923, 123);
            label4.Name = "label4";
            label4.Size = new Size(51, 15);
            label4.TabIndex = 14;
            label4.Text = "Amount";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(364, 89);
            label5.Name = "label5";
            label5.Size = new Size(63, 15);
            label5.TabIndex = 15;
            label5.Text = "Pay. Mode";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(559, 89);
            label6.Name = "label6";
            label6.Size = new Size(56, 15);
            label6.TabIndex = 16;
            label6.Text = "Pay. Date";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(17, 159);
            label7.Name = "label7";
            label7.Size = new Size(52, 15);
            label7.TabIndex = 17;
            label7.Text = "Remarks";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(192, 255, 192);
            panel1.Controls.Add(label14);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(label13);
            panel1.Controls.Add(lblReceiptNo);
            panel1.Controls.Add(btnBack);
            panel1.Controls.Add(panelGridArea);
            panel1.Controls.Add(cmbToMonth);
            panel1.Controls.Add(cmbFromMonth);
            panel1.Controls.Add(cmbPaymentType);
            panel1.Controls.Add(lblTotalRecords);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(btnUpdate);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(btnEdit);
            panel1.Controls.Add(txtSearch);
            panel1.Controls.Add(lblAmount);
            panel1.Controls.Add(lblFeeAmt);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(label8);
            panel1.Controls.Add(txtQty);
            panel1.Controls.Add(btnAddFee);
            panel1.Controls.Add(btnClose);
            panel1.Controls.Add(btnPrint);
            panel1.Controls.Add(lblTitle);
            panel1.Controls.Add(cmbClass);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(btnClear);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(btnSave);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(txtRemarks);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(dtpPaymentDate);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(cmbPaymentMode);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtDiscount);
            panel1.Controls.Add(cmbFeeHead);
            panel1.Controls.Add(cmbStudent);
            panel1.Location = new Point(4, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(1077, 537);
            panel1.TabIndex = 18;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(4, 57);
            label14.Name = "label14";
            label14.Size = new Size(65, 15);
            label14.TabIndex = 44;
            label14.Text = "Receipt No";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(753, 89);
            label12.Name = "label12";
            label12.Size = new Size(74, 15);
            label12.TabIndex = 43;
            label12.Text = "From Month";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(930, 89);
            label13.Name = "label13";
            label13.Size = new Size(51, 15);
            label13.TabIndex = 42;
            label13.Text = "Amount";
            // 
            // lblReceiptNo
            // 
            lblReceiptNo.BackColor = Color.Transparent;
            lblReceiptNo.BorderStyle = BorderStyle.Fixed3D;
            lblReceiptNo.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblReceiptNo.ForeColor = Color.FromArgb(0, 0, 192);
            lblReceiptNo.Location = new Point(73, 53);
            lblReceiptNo.Name = "lblReceiptNo";
            lblReceiptNo.Size = new Size(90, 22);
            lblReceiptNo.TabIndex = 41;
            lblReceiptNo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnBack
            // 
            btnBack.BackColor = SystemColors.Window;
            btnBack.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnBack.Location = new Point(990, 149);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(80, 30);
            btnBack.TabIndex = 40;
            btnBack.Text = "Back";
            btnBack.UseVisualStyleBackColor = false;
            // 
            // panelGridArea
            // 
            panelGridArea.Controls.Add(dgvSummary);
            panelGridArea.Controls.Add(dgvDetails);
            panelGridArea.Location = new Point(3, 186);
            panelGridArea.Name = "panelGridArea";
            panelGridArea.Size = new Size(1064, 296);
            panelGridArea.TabIndex = 38;
            // 
            // dgvDetails
            // 
            dgvDetails.AllowUserToAddRows = false;
            dgvDetails.BackgroundColor = SystemColors.Control;
            dgvDetails.Dock = DockStyle.Fill;
            dgvDetails.Location = new Point(0, 0);
            dgvDetails.Name = "dgvDetails";
            dgvDetails.Size = new Size(1064, 296);
            dgvDetails.TabIndex = 37;
            // 
            // cmbToMonth
            // 
            cmbToMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbToMonth.Font = new Font("Segoe UI", 10F);
            cmbToMonth.Location = new Point(985, 84);
            cmbToMonth.Name = "cmbToMonth";
            cmbToMonth.Size = new Size(80, 25);
            cmbToMonth.TabIndex = 36;
            cmbToMonth.SelectedIndexChanged += cmbToMonth_SelectedIndexChanged;
            cmbToMonth.SelectedValueChanged += cmbToMonth_SelectedIndexChanged;
            // 
            // cmbFromMonth
            // 
            cmbFromMonth.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFromMonth.Font = new Font("Segoe UI", 10F);
            cmbFromMonth.Location = new Point(831, 84);
            cmbFromMonth.Name = "cmbFromMonth";
            cmbFromMonth.Size = new Size(80, 25);
            cmbFromMonth.TabIndex = 35;
            cmbFromMonth.SelectedIndexChanged += cmbFromMonth_SelectedIndexChanged;
            cmbFromMonth.SelectedValueChanged += cmbFromMonth_SelectedIndexChanged;
            // 
            // cmbPaymentType
            // 
            cmbPaymentType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPaymentType.Font = new Font("Segoe UI", 10F);
            cmbPaymentType.Location = new Point(669, 118);
            cmbPaymentType.Name = "cmbPaymentType";
            cmbPaymentType.Size = new Size(80, 25);
            cmbPaymentType.TabIndex = 34;
            cmbPaymentType.SelectedIndexChanged += cmbPaymentType_SelectedIndexChanged;
            // 
            // lblTotalRecords
            // 
            lblTotalRecords.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTotalRecords.ForeColor = Color.FromArgb(0, 0, 192);
            lblTotalRecords.Location = new Point(562, 489);
            lblTotalRecords.Name = "lblTotalRecords";
            lblTotalRecords.Size = new Size(505, 39);
            lblTotalRecords.TabIndex = 33;
            lblTotalRecords.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(39, 503);
            label11.Name = "label11";
            label11.Size = new Size(42, 15);
            label11.TabIndex = 32;
            label11.Text = "Search";
            // 
            // btnUpdate
            // 
            btnUpdate.BackColor = SystemColors.Window;
            btnUpdate.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnUpdate.Location = new Point(565, 149);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(90, 30);
            btnUpdate.TabIndex = 31;
            btnUpdate.Text = "✏ Update";
            btnUpdate.UseVisualStyleBackColor = false;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = SystemColors.Window;
            btnDelete.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnDelete.Location = new Point(958, 12);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(101, 30);
            btnDelete.TabIndex = 30;
            btnDelete.Text = "🗑 Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnEdit
            // 
            btnEdit.BackColor = SystemColors.Window;
            btnEdit.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnEdit.Location = new Point(11, 12);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(88, 30);
            btnEdit.TabIndex = 29;
            btnEdit.Text = "✏ Edit";
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += btnEdit_Click;
            // 
            // txtSearch
            // 
            txtSearch.BorderStyle = BorderStyle.FixedSingle;
            txtSearch.Font = new Font("Segoe UI", 10F);
            txtSearch.Location = new Point(90, 498);
            txtSearch.Name = "txtSearch";
            txtSearch.PlaceholderText = "🔍You can search by field name....";
            txtSearch.Size = new Size(296, 25);
            txtSearch.TabIndex = 28;
            txtSearch.TextChanged += txtSearch_TextChanged;
            txtSearch.SystemColorsChanged += txtSearch_TextChanged;
            // 
            // lblAmount
            // 
            lblAmount.BackColor = SystemColors.Window;
            lblAmount.BorderStyle = BorderStyle.FixedSingle;
            lblAmount.Location = new Point(985, 118);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new Size(80, 25);
            lblAmount.TabIndex = 27;
            // 
            // lblFeeAmt
            // 
            lblFeeAmt.BackColor = SystemColors.Window;
            lblFeeAmt.BorderStyle = BorderStyle.FixedSingle;
            lblFeeAmt.Location = new Point(430, 118);
            lblFeeAmt.Name = "lblFeeAmt";
            lblFeeAmt.Size = new Size(110, 25);
            lblFeeAmt.TabIndex = 26;
            lblFeeAmt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(373, 123);
            label10.Name = "label10";
            label10.Size = new Size(55, 15);
            label10.TabIndex = 25;
            label10.Text = "Basic Fee";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(755, 123);
            label9.Name = "label9";
            label9.Size = new Size(54, 15);
            label9.TabIndex = 24;
            label9.Text = "Discount";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(542, 123);
            label8.Name = "label8";
            label8.Size = new Size(82, 15);
            label8.TabIndex = 23;
            label8.Text = "Payment Type";
            // 
            // txtQty
            // 
            txtQty.Font = new Font("Segoe UI", 10F);
            txtQty.Location = new Point(627, 118);
            txtQty.Name = "txtQty";
            txtQty.Size = new Size(41, 25);
            txtQty.TabIndex = 22;
            txtQty.TextChanged += txtQty_TextChanged;
            // 
            // btnAddFee
            // 
            btnAddFee.BackColor = SystemColors.Window;
            btnAddFee.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnAddFee.Location = new Point(373, 150);
            btnAddFee.Name = "btnAddFee";
            btnAddFee.Size = new Size(90, 30);
            btnAddFee.TabIndex = 21;
            btnAddFee.Text = "➕ Add Fee";
            btnAddFee.UseVisualStyleBackColor = false;
            btnAddFee.Click += btnAddFee_Click;
            // 
            // btnClose
            // 
            btnClose.BackColor = SystemColors.Window;
            btnClose.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnClose.Location = new Point(901, 150);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(80, 30);
            btnClose.TabIndex = 20;
            btnClose.Text = "❌ Close";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // btnPrint
            // 
            btnPrint.BackColor = SystemColors.Window;
            btnPrint.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnPrint.Location = new Point(662, 149);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(147, 30);
            btnPrint.TabIndex = 19;
            btnPrint.Text = "🖨 Print /📧 Email";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += btnPrint_Click;
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTitle.ForeColor = Color.Navy;
            lblTitle.Location = new Point(102, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(850, 35);
            lblTitle.TabIndex = 18;
            lblTitle.Text = "💰 Fee Collection Form";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmFeeCollect
            // 
            ClientSize = new Size(1108, 561);
            Controls.Add(panel1);
            Name = "frmFeeCollect";
            Text = "Fee Collection";
            Load += frmFeeCollect_Load;
            ((System.ComponentModel.ISupportInitialize)dgvSummary).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panelGridArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvDetails).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private ComboBox cmbStudent;
        private ComboBox cmbClass;
        private ComboBox cmbFeeHead;
        private TextBox txtDiscount;
        private ComboBox cmbPaymentMode;
        private DateTimePicker dtpPaymentDate;
        private TextBox txtRemarks;
        private Button btnSave;
        private Button btnClear;
        private DataGridView dgvSummary;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Panel panel1;
        private Label lblTitle;
        private Button btnClose;
        private Button btnPrint;
        private Button btnAddFee;
        private TextBox txtQty;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label lblAmount;
        private Label lblFeeAmt;
        private TextBox txtSearch;
        private Button btnEdit;
        private Button btnUpdate;
        private Button btnDelete;
        private Label label11;
        private Label lblTotalRecords;
        private ComboBox cmbToMonth;
        private ComboBox cmbFromMonth;
        private ComboBox cmbPaymentType;
        private DataGridView dgvDetails;
        private Panel panelGridArea;
        private Button btnBack;
        private Label lblReceiptNo;
        private Label label12;
        private Label label13;
        private Label label14;
    }
}
