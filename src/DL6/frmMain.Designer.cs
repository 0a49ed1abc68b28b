namespace DL6
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.ComboBox ddlSort;
        private System.Windows.Forms.ListBox lstJobs;
        private System.Windows.Forms.Button btnNewJob;
        private System.Windows.Forms.Button btnNewForCompany;
        private System.Windows.Forms.Button btnJob;
        private System.Windows.Forms.Button btnLoggers;
        private System.Windows.Forms.Button btnRates;
        private System.Windows.Forms.Button btnReports;
        private System.Windows.Forms.Button btnTools;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnContact;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblSort = new System.Windows.Forms.Label();
            this.ddlSort = new System.Windows.Forms.ComboBox();
            this.lstJobs = new System.Windows.Forms.ListBox();
            this.btnNewJob = new System.Windows.Forms.Button();
            this.btnNewForCompany = new System.Windows.Forms.Button();
            this.btnJob = new System.Windows.Forms.Button();
            this.btnLoggers = new System.Windows.Forms.Button();
            this.btnRates = new System.Windows.Forms.Button();
            this.btnReports = new System.Windows.Forms.Button();
            this.btnTools = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnContact = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblWelcome.Location = new System.Drawing.Point(12, 12);
            this.lblWelcome.Name = "lblWelcome";
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(12, 42);
            this.lblSort.Name = "lblSort";
            this.lblSort.Text = "Sort by";
            // 
            // ddlSort
            // 
            this.ddlSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSort.Items.AddRange(new object[] {
            "Date installed",
            "Project",
            "Company",
            "Date removed"});
            this.ddlSort.Location = new System.Drawing.Point(70, 39);
            this.ddlSort.Name = "ddlSort";
            this.ddlSort.Size = new System.Drawing.Size(150, 21);
            this.ddlSort.TabIndex = 1;
            this.ddlSort.SelectedIndexChanged += new System.EventHandler(this.ddlSort_SelectedIndexChanged);
            // 
            // lstJobs
            // 
            this.lstJobs.Location = new System.Drawing.Point(12, 70);
            this.lstJobs.Name = "lstJobs";
            this.lstJobs.Size = new System.Drawing.Size(420, 348);
            this.lstJobs.TabIndex = 2;
            this.lstJobs.SelectedIndexChanged += new System.EventHandler(this.lstJobs_SelectedIndexChanged);
            this.lstJobs.DoubleClick += new System.EventHandler(this.btnJob_Click);
            // 
            // btnNewJob
            // 
            this.btnNewJob.Location = new System.Drawing.Point(450, 70);
            this.btnNewJob.Name = "btnNewJob";
            this.btnNewJob.Size = new System.Drawing.Size(170, 28);
            this.btnNewJob.TabIndex = 3;
            this.btnNewJob.Text = "&New Job";
            this.btnNewJob.UseVisualStyleBackColor = true;
            this.btnNewJob.Click += new System.EventHandler(this.btnNewJob_Click);
            // 
            // btnNewForCompany
            // 
            this.btnNewForCompany.Location = new System.Drawing.Point(450, 104);
            this.btnNewForCompany.Name = "btnNewForCompany";
            this.btnNewForCompany.Size = new System.Drawing.Size(170, 28);
            this.btnNewForCompany.TabIndex = 4;
            this.btnNewForCompany.Text = "New Job for &Company";
            this.btnNewForCompany.UseVisualStyleBackColor = true;
            this.btnNewForCompany.Click += new System.EventHandler(this.btnNewForCompany_Click);
            // 
            // btnJob
            // 
            this.btnJob.Location = new System.Drawing.Point(450, 138);
            this.btnJob.Name = "btnJob";
            this.btnJob.Size = new System.Drawing.Size(170, 28);
            this.btnJob.TabIndex = 5;
            this.btnJob.Text = "&Edit Job";
            this.btnJob.UseVisualStyleBackColor = true;
            this.btnJob.Click += new System.EventHandler(this.btnJob_Click);
            // 
            // btnLoggers
            // 
            this.btnLoggers.Location = new System.Drawing.Point(450, 172);
            this.btnLoggers.Name = "btnLoggers";
            this.btnLoggers.Size = new System.Drawing.Size(170, 28);
            this.btnLoggers.TabIndex = 6;
            this.btnLoggers.Text = "&Loggers";
            this.btnLoggers.UseVisualStyleBackColor = true;
            this.btnLoggers.Click += new System.EventHandler(this.btnLoggers_Click);
            // 
            // btnRates
            // 
            this.btnRates.Location = new System.Drawing.Point(450, 206);
            this.btnRates.Name = "btnRates";
            this.btnRates.Size = new System.Drawing.Size(170, 28);
            this.btnRates.TabIndex = 7;
            this.btnRates.Text = "&Rates";
            this.btnRates.UseVisualStyleBackColor = true;
            this.btnRates.Click += new System.EventHandler(this.btnRates_Click);
            // 
            // btnReports
            // 
            this.btnReports.Location = new System.Drawing.Point(450, 240);
            this.btnReports.Name = "btnReports";
            this.btnReports.Size = new System.Drawing.Size(170, 28);
            this.btnReports.TabIndex = 8;
            this.btnReports.Text = "Re&ports";
            this.btnReports.UseVisualStyleBackColor = true;
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            // 
            // btnTools
            // 
            this.btnTools.Location = new System.Drawing.Point(450, 274);
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(170, 28);
            this.btnTools.TabIndex = 9;
            this.btnTools.Text = "&Tools";
            this.btnTools.UseVisualStyleBackColor = true;
            this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(450, 308);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(170, 28);
            this.btnImport.TabIndex = 10;
            this.btnImport.Text = "&Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnContact
            // 
            this.btnContact.Location = new System.Drawing.Point(450, 342);
            this.btnContact.Name = "btnContact";
            this.btnContact.Size = new System.Drawing.Size(170, 28);
            this.btnContact.TabIndex = 11;
            this.btnContact.Text = "C&ontact";
            this.btnContact.UseVisualStyleBackColor = true;
            this.btnContact.Click += new System.EventHandler(this.btnContact_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(450, 390);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(170, 28);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "E&xit";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 432);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.ddlSort);
            this.Controls.Add(this.lstJobs);
            this.Controls.Add(this.btnNewJob);
            this.Controls.Add(this.btnNewForCompany);
            this.Controls.Add(this.btnJob);
            this.Controls.Add(this.btnLoggers);
            this.Controls.Add(this.btnRates);
            this.Controls.Add(this.btnReports);
            this.Controls.Add(this.btnTools);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnContact);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "DL6 Jobs";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
