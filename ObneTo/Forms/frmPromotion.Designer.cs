namespace ObneTo.Forms
{
    partial class frmPromotion
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvPromotion;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnAutoSelect;
        private System.Windows.Forms.Button btnPromote;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.ComboBox cmbFromClass, cmbToClass, cmbSessionFrom, cmbSessionTo;
        private System.Windows.Forms.RadioButton rdoManual, rdoPercent;
        private System.Windows.Forms.TextBox txtMinPercent;
        private System.Windows.Forms.Label lblFromClass, lblToClass, lblSessionFrom, lblSessionTo, lblCriteria;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;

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
            this.dgvPromotion = new System.Windows.Forms.DataGridView();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnAutoSelect = new System.Windows.Forms.Button();
            this.btnPromote = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.cmbFromClass = new System.Windows.Forms.ComboBox();
            this.cmbToClass = new System.Windows.Forms.ComboBox();
            this.cmbSessionFrom = new System.Windows.Forms.ComboBox();
            this.cmbSessionTo = new System.Windows.Forms.ComboBox();
            this.rdoManual = new System.Windows.Forms.RadioButton();
            this.rdoPercent = new System.Windows.Forms.RadioButton();
            this.txtMinPercent = new System.Windows.Forms.TextBox();
            this.lblFromClass = new System.Windows.Forms.Label();
            this.lblToClass = new System.Windows.Forms.Label();
            this.lblSessionFrom = new System.Windows.Forms.Label();
            this.lblSessionTo = new System.Windows.Forms.Label();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromotion)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPromotion
            // 
            this.dgvPromotion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPromotion.Location = new System.Drawing.Point(6, 95);
            this.dgvPromotion.Name = "dgvPromotion";
            this.dgvPromotion.Size = new System.Drawing.Size(913, 376);
            this.dgvPromotion.TabIndex = 16;
            this.dgvPromotion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPromotion_CellDoubleClick);
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = System.Drawing.SystemColors.Window;
            this.btnLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.Location = new System.Drawing.Point(925, 291);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(113, 32);
            this.btnLoad.TabIndex = 13;
            this.btnLoad.Text = "📄 Load";
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnAutoSelect
            // 
            this.btnAutoSelect.BackColor = System.Drawing.SystemColors.Window;
            this.btnAutoSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoSelect.Location = new System.Drawing.Point(925, 339);
            this.btnAutoSelect.Name = "btnAutoSelect";
            this.btnAutoSelect.Size = new System.Drawing.Size(113, 32);
            this.btnAutoSelect.TabIndex = 14;
            this.btnAutoSelect.Text = "⚙ Auto Select";
            this.btnAutoSelect.UseVisualStyleBackColor = false;
            this.btnAutoSelect.Click += new System.EventHandler(this.btnAutoSelect_Click);
            // 
            // btnPromote
            // 
            this.btnPromote.BackColor = System.Drawing.SystemColors.Window;
            this.btnPromote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPromote.Location = new System.Drawing.Point(925, 387);
            this.btnPromote.Name = "btnPromote";
            this.btnPromote.Size = new System.Drawing.Size(113, 32);
            this.btnPromote.TabIndex = 15;
            this.btnPromote.Text = "⬆ Promote";
            this.btnPromote.UseVisualStyleBackColor = false;
            this.btnPromote.Click += new System.EventHandler(this.btnPromote_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1051, 45);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "🎓 Student Promotion";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(15, 482);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(282, 25);
            this.lblTotal.TabIndex = 17;
            this.lblTotal.Text = "Eligible: 0 | Not Eligible: 0 | Total: 0";
            // 
            // cmbFromClass
            // 
            this.cmbFromClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFromClass.Location = new System.Drawing.Point(76, 56);
            this.cmbFromClass.Name = "cmbFromClass";
            this.cmbFromClass.Size = new System.Drawing.Size(150, 23);
            this.cmbFromClass.TabIndex = 6;
            // 
            // cmbToClass
            // 
            this.cmbToClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToClass.Location = new System.Drawing.Point(325, 56);
            this.cmbToClass.Name = "cmbToClass";
            this.cmbToClass.Size = new System.Drawing.Size(150, 23);
            this.cmbToClass.TabIndex = 7;
            // 
            // cmbSessionFrom
            // 
            this.cmbSessionFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSessionFrom.Location = new System.Drawing.Point(651, 56);
            this.cmbSessionFrom.Name = "cmbSessionFrom";
            this.cmbSessionFrom.Size = new System.Drawing.Size(150, 23);
            this.cmbSessionFrom.TabIndex = 8;
            // 
            // cmbSessionTo
            // 
            this.cmbSessionTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSessionTo.Location = new System.Drawing.Point(888, 56);
            this.cmbSessionTo.Name = "cmbSessionTo";
            this.cmbSessionTo.Size = new System.Drawing.Size(150, 23);
            this.cmbSessionTo.TabIndex = 9;
            // 
            // rdoManual
            // 
            this.rdoManual.Location = new System.Drawing.Point(925, 131);
            this.rdoManual.Name = "rdoManual";
            this.rdoManual.Size = new System.Drawing.Size(113, 24);
            this.rdoManual.TabIndex = 10;
            this.rdoManual.Text = "Manual";
            this.rdoManual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoManual.CheckedChanged += new System.EventHandler(this.rdoManual_CheckedChanged);
            // 
            // rdoPercent
            // 
            this.rdoPercent.Location = new System.Drawing.Point(926, 171);
            this.rdoPercent.Name = "rdoPercent";
            this.rdoPercent.Size = new System.Drawing.Size(112, 24);
            this.rdoPercent.TabIndex = 11;
            this.rdoPercent.Text = "% Based";
            this.rdoPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoPercent.CheckedChanged += new System.EventHandler(this.rdoPercent_CheckedChanged);
            // 
            // txtMinPercent
            // 
            this.txtMinPercent.Enabled = false;
            this.txtMinPercent.Location = new System.Drawing.Point(926, 252);
            this.txtMinPercent.Name = "txtMinPercent";
            this.txtMinPercent.PlaceholderText = "Promotetion Base%";
            this.txtMinPercent.Size = new System.Drawing.Size(112, 23);
            this.txtMinPercent.TabIndex = 12;
            // 
            // lblFromClass
            // 
            this.lblFromClass.AutoSize = true;
            this.lblFromClass.Location = new System.Drawing.Point(6, 60);
            this.lblFromClass.Name = "lblFromClass";
            this.lblFromClass.Size = new System.Drawing.Size(68, 15);
            this.lblFromClass.TabIndex = 1;
            this.lblFromClass.Text = "From Class:";
            // 
            // lblToClass
            // 
            this.lblToClass.AutoSize = true;
            this.lblToClass.Location = new System.Drawing.Point(268, 60);
            this.lblToClass.Name = "lblToClass";
            this.lblToClass.Size = new System.Drawing.Size(53, 15);
            this.lblToClass.TabIndex = 2;
            this.lblToClass.Text = "To Class:";
            // 
            // lblSessionFrom
            // 
            this.lblSessionFrom.AutoSize = true;
            this.lblSessionFrom.Location = new System.Drawing.Point(568, 60);
            this.lblSessionFrom.Name = "lblSessionFrom";
            this.lblSessionFrom.Size = new System.Drawing.Size(80, 15);
            this.lblSessionFrom.TabIndex = 3;
            this.lblSessionFrom.Text = "Session From:";
            // 
            // lblSessionTo
            // 
            this.lblSessionTo.AutoSize = true;
            this.lblSessionTo.Location = new System.Drawing.Point(819, 60);
            this.lblSessionTo.Name = "lblSessionTo";
            this.lblSessionTo.Size = new System.Drawing.Size(65, 15);
            this.lblSessionTo.TabIndex = 4;
            this.lblSessionTo.Text = "Session To:";
            // 
            // lblCriteria
            // 
            this.lblCriteria.Location = new System.Drawing.Point(926, 95);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(112, 20);
            this.lblCriteria.TabIndex = 5;
            this.lblCriteria.Text = "Criteria:";
            this.lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.lblFromClass);
            this.panelMain.Controls.Add(this.lblToClass);
            this.panelMain.Controls.Add(this.lblSessionFrom);
            this.panelMain.Controls.Add(this.lblSessionTo);
            this.panelMain.Controls.Add(this.lblCriteria);
            this.panelMain.Controls.Add(this.cmbFromClass);
            this.panelMain.Controls.Add(this.cmbToClass);
            this.panelMain.Controls.Add(this.cmbSessionFrom);
            this.panelMain.Controls.Add(this.cmbSessionTo);
            this.panelMain.Controls.Add(this.rdoManual);
            this.panelMain.Controls.Add(this.rdoPercent);
            this.panelMain.Controls.Add(this.txtMinPercent);
            this.panelMain.Controls.Add(this.btnLoad);
            this.panelMain.Controls.Add(this.btnAutoSelect);
            this.panelMain.Controls.Add(this.btnPromote);
            this.panelMain.Controls.Add(this.dgvPromotion);
            this.panelMain.Controls.Add(this.lblTotal);
            this.panelMain.Location = new System.Drawing.Point(13, 8);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1051, 511);
            this.panelMain.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(925, 211);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 25);
            this.label1.TabIndex = 30;
            this.label1.Text = "Promotetion Base:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(925, 435);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(113, 32);
            this.btnClose.TabIndex = 29;
            this.btnClose.Text = "❌ Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPromotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1108, 561);
            this.Controls.Add(this.panelMain);
            this.Name = "frmPromotion";
            this.Text = "Promotion Management";
            this.Load += new System.EventHandler(this.frmPromotion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPromotion)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
