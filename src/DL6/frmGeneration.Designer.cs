namespace DL6
{
    partial class frmGeneration
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radNotSent;
        private System.Windows.Forms.RadioButton radChanged;
        private System.Windows.Forms.RadioButton radAll;
        private System.Windows.Forms.ListBox lstJobs;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.CheckBox chkSummary;
        private System.Windows.Forms.Button btnReports;
        private System.Windows.Forms.ListBox lstProblems;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeneration));
            this.radNotSent = new System.Windows.Forms.RadioButton();
            this.radChanged = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.lstJobs = new System.Windows.Forms.ListBox();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.chkSummary = new System.Windows.Forms.CheckBox();
            this.btnReports = new System.Windows.Forms.Button();
            this.lstProblems = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radNotSent
            // 
            this.radNotSent.Location = new System.Drawing.Point(12, 12);
            this.radNotSent.Name = "radNotSent";
            this.radNotSent.Size = new System.Drawing.Size(120, 17);
            this.radNotSent.TabIndex = 0;
            this.radNotSent.Text = "&Not sent";
            this.radNotSent.Checked = true;
            this.radNotSent.CheckedChanged += new System.EventHandler(this.radList_CheckedChanged);
            // 
            // radChanged
            // 
            this.radChanged.Location = new System.Drawing.Point(140, 12);
            this.radChanged.Name = "radChanged";
            this.radChanged.Size = new System.Drawing.Size(160, 17);
            this.radChanged.TabIndex = 1;
            this.radChanged.Text = "C&hanged since sent";
            this.radChanged.CheckedChanged += new System.EventHandler(this.radList_CheckedChanged);
            // 
            // radAll
            // 
            this.radAll.Location = new System.Drawing.Point(310, 12);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(80, 17);
            this.radAll.TabIndex = 2;
            this.radAll.Text = "&All jobs";
            this.radAll.CheckedChanged += new System.EventHandler(this.radList_CheckedChanged);
            // 
            // lstJobs
            // 
            this.lstJobs.Location = new System.Drawing.Point(12, 38);
            this.lstJobs.Name = "lstJobs";
            this.lstJobs.Size = new System.Drawing.Size(420, 160);
            this.lstJobs.TabIndex = 3;
            this.lstJobs.SelectedIndexChanged += new System.EventHandler(this.lstJobs_SelectedIndexChanged);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(450, 38);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(150, 25);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Text = "Chec&k";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(450, 70);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(150, 25);
            this.btnUpload.TabIndex = 5;
            this.btnUpload.Text = "&Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(450, 102);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(150, 25);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // chkSummary
            // 
            this.chkSummary.Location = new System.Drawing.Point(450, 132);
            this.chkSummary.Name = "chkSummary";
            this.chkSummary.Size = new System.Drawing.Size(150, 17);
            this.chkSummary.TabIndex = 7;
            this.chkSummary.Text = "With logger &summary";
            this.chkSummary.Checked = true;
            // 
            // btnReports
            // 
            this.btnReports.Location = new System.Drawing.Point(450, 160);
            this.btnReports.Name = "btnReports";
            this.btnReports.Size = new System.Drawing.Size(150, 25);
            this.btnReports.TabIndex = 8;
            this.btnReports.Text = "&Online reports";
            this.btnReports.UseVisualStyleBackColor = true;
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            // 
            // lstProblems
            // 
            this.lstProblems.Location = new System.Drawing.Point(12, 210);
            this.lstProblems.Name = "lstProblems";
            this.lstProblems.Size = new System.Drawing.Size(588, 121);
            this.lstProblems.TabIndex = 9;
            this.lstProblems.DoubleClick += new System.EventHandler(this.lstProblems_DoubleClick);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(450, 340);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 25);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmGeneration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 377);
            this.Controls.Add(this.radNotSent);
            this.Controls.Add(this.radChanged);
            this.Controls.Add(this.radAll);
            this.Controls.Add(this.lstJobs);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.chkSummary);
            this.Controls.Add(this.btnReports);
            this.Controls.Add(this.lstProblems);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGeneration";
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.frmGeneration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
