namespace ObneTo
{
    partial class frmFaceRecognition
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.ComboBox cmbPersonType;
        private System.Windows.Forms.ComboBox cmbPerson;
        private System.Windows.Forms.PictureBox picCamera;
        private System.Windows.Forms.Button btnStartCamera;
        private System.Windows.Forms.Button btnCapture;
        private System.Windows.Forms.Button btnTrain;
        private System.Windows.Forms.Button btnRecognize;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            lblPerson = new System.Windows.Forms.Label();
            cmbPersonType = new System.Windows.Forms.ComboBox();
            cmbPerson = new System.Windows.Forms.ComboBox();
            picCamera = new System.Windows.Forms.PictureBox();
            btnStartCamera = new System.Windows.Forms.Button();
            btnCapture = new System.Windows.Forms.Button();
            btnTrain = new System.Windows.Forms.Button();
            btnRecognize = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            lblStatus = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picCamera).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(255, 220, 255);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(lblPerson);
            panel1.Controls.Add(cmbPersonType);
            panel1.Controls.Add(cmbPerson);
            panel1.Controls.Add(picCamera);
            panel1.Controls.Add(btnStartCamera);
            panel1.Controls.Add(btnCapture);
            panel1.Controls.Add(btnTrain);
            panel1.Controls.Add(btnRecognize);
            panel1.Controls.Add(btnExit);
            panel1.Controls.Add(lblStatus);
            panel1.Location = new System.Drawing.Point(12, 7);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(760, 500);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(754, 38);
            label1.TabIndex = 0;
            label1.Text = "🙂 Face Recognition Attendance";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPerson
            // 
            lblPerson.AutoSize = true;
            lblPerson.Location = new System.Drawing.Point(11, 58);
            lblPerson.Name = "lblPerson";
            lblPerson.Size = new System.Drawing.Size(46, 15);
            lblPerson.TabIndex = 1;
            lblPerson.Text = "Person:";
            // 
            // cmbPersonType
            // 
            cmbPersonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPersonType.Location = new System.Drawing.Point(63, 54);
            cmbPersonType.Name = "cmbPersonType";
            cmbPersonType.Size = new System.Drawing.Size(90, 23);
            cmbPersonType.TabIndex = 2;
            cmbPersonType.SelectedIndexChanged += new System.EventHandler(cmbPersonType_SelectedIndexChanged);
            // 
            // cmbPerson
            // 
            cmbPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPerson.Location = new System.Drawing.Point(163, 54);
            cmbPerson.Name = "cmbPerson";
            cmbPerson.Size = new System.Drawing.Size(330, 23);
            cmbPerson.TabIndex = 3;
            // 
            // picCamera
            // 
            picCamera.BackColor = System.Drawing.Color.Black;
            picCamera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            picCamera.Location = new System.Drawing.Point(11, 90);
            picCamera.Name = "picCamera";
            picCamera.Size = new System.Drawing.Size(482, 362);
            picCamera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picCamera.TabIndex = 4;
            picCamera.TabStop = false;
            // 
            // btnStartCamera
            // 
            btnStartCamera.BackColor = System.Drawing.SystemColors.Window;
            btnStartCamera.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnStartCamera.Location = new System.Drawing.Point(515, 90);
            btnStartCamera.Name = "btnStartCamera";
            btnStartCamera.Size = new System.Drawing.Size(220, 36);
            btnStartCamera.TabIndex = 5;
            btnStartCamera.Text = "📷 Start Camera";
            btnStartCamera.UseVisualStyleBackColor = false;
            btnStartCamera.Click += new System.EventHandler(btnStartCamera_Click);
            // 
            // btnCapture
            // 
            btnCapture.BackColor = System.Drawing.SystemColors.Window;
            btnCapture.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnCapture.Location = new System.Drawing.Point(515, 140);
            btnCapture.Name = "btnCapture";
            btnCapture.Size = new System.Drawing.Size(220, 36);
            btnCapture.TabIndex = 6;
            btnCapture.Text = "📸 Capture Face Sample";
            btnCapture.UseVisualStyleBackColor = false;
            btnCapture.Click += new System.EventHandler(btnCapture_Click);
            // 
            // btnTrain
            // 
            btnTrain.BackColor = System.Drawing.SystemColors.Window;
            btnTrain.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnTrain.Location = new System.Drawing.Point(515, 190);
            btnTrain.Name = "btnTrain";
            btnTrain.Size = new System.Drawing.Size(220, 36);
            btnTrain.TabIndex = 7;
            btnTrain.Text = "🧠 Train Model";
            btnTrain.UseVisualStyleBackColor = false;
            btnTrain.Click += new System.EventHandler(btnTrain_Click);
            // 
            // btnRecognize
            // 
            btnRecognize.BackColor = System.Drawing.SystemColors.Window;
            btnRecognize.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnRecognize.Location = new System.Drawing.Point(515, 240);
            btnRecognize.Name = "btnRecognize";
            btnRecognize.Size = new System.Drawing.Size(220, 36);
            btnRecognize.TabIndex = 8;
            btnRecognize.Text = "✅ Recognise && Mark Present";
            btnRecognize.UseVisualStyleBackColor = false;
            btnRecognize.Click += new System.EventHandler(btnRecognize_Click);
            // 
            // btnExit
            // 
            btnExit.BackColor = System.Drawing.SystemColors.Window;
            btnExit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            btnExit.Location = new System.Drawing.Point(515, 290);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(220, 36);
            btnExit.TabIndex = 9;
            btnExit.Text = "Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += new System.EventHandler(btnExit_Click);
            // 
            // lblStatus
            // 
            lblStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblStatus.Location = new System.Drawing.Point(11, 460);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(724, 30);
            lblStatus.TabIndex = 10;
            lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmFaceRecognition
            // 
            ClientSize = new System.Drawing.Size(784, 516);
            Controls.Add(panel1);
            Name = "frmFaceRecognition";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Face Recognition";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmFaceRecognition_FormClosing);
            Load += new System.EventHandler(frmFaceRecognition_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picCamera).EndInit();
            ResumeLayout(false);
        }
    }
}
