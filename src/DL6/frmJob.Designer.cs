namespace DL6
{
    partial class frmJob
    {
        private System.Windows.Forms.Button btnDeleteJob;
        private System.Windows.Forms.DateTimePicker dtJobDateRemoved;
        private System.Windows.Forms.ComboBox ddlBuildingSize;
        private System.Windows.Forms.ComboBox ddlNumShifts;
        private System.Windows.Forms.ComboBox ddlCompanyName;
        private System.Windows.Forms.ComboBox ddlBuildingType;
        private System.Windows.Forms.DateTimePicker dtJobDateInstalled;
        private System.Windows.Forms.Button btnSaveJob;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Label lblRemoved;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblShifts;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblInstall;
        private System.Windows.Forms.Label lblCmpyName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Button btnRenameCompany;
        private System.Windows.Forms.Button btnRenameJob;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJob));
            this.btnDeleteJob = new System.Windows.Forms.Button();
            this.dtJobDateRemoved = new System.Windows.Forms.DateTimePicker();
            this.ddlBuildingSize = new System.Windows.Forms.ComboBox();
            this.ddlNumShifts = new System.Windows.Forms.ComboBox();
            this.ddlCompanyName = new System.Windows.Forms.ComboBox();
            this.ddlBuildingType = new System.Windows.Forms.ComboBox();
            this.dtJobDateInstalled = new System.Windows.Forms.DateTimePicker();
            this.btnSaveJob = new System.Windows.Forms.Button();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.lblRemoved = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblShifts = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblInstall = new System.Windows.Forms.Label();
            this.lblCmpyName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.lblProject = new System.Windows.Forms.Label();
            this.btnRenameCompany = new System.Windows.Forms.Button();
            this.btnRenameJob = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDeleteJob
            // 
            this.btnDeleteJob.Location = new System.Drawing.Point(210, 261);
            this.btnDeleteJob.Name = "btnDeleteJob";
            this.btnDeleteJob.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteJob.TabIndex = 13;
            this.btnDeleteJob.Text = "&Delete";
            this.btnDeleteJob.UseVisualStyleBackColor = true;
            this.btnDeleteJob.Click += new System.EventHandler(this.btnDeleteJob_Click);
            // 
            // dtJobDateRemoved
            // 
            this.dtJobDateRemoved.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtJobDateRemoved.Location = new System.Drawing.Point(182, 128);
            this.dtJobDateRemoved.Name = "dtJobDateRemoved";
            this.dtJobDateRemoved.Size = new System.Drawing.Size(174, 20);
            this.dtJobDateRemoved.TabIndex = 8;
            // 
            // ddlBuildingSize
            // 
            this.ddlBuildingSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBuildingSize.FormattingEnabled = true;
            this.ddlBuildingSize.Location = new System.Drawing.Point(182, 181);
            this.ddlBuildingSize.Name = "ddlBuildingSize";
            this.ddlBuildingSize.Size = new System.Drawing.Size(174, 21);
            this.ddlBuildingSize.TabIndex = 10;
            // 
            // ddlNumShifts
            // 
            this.ddlNumShifts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlNumShifts.FormattingEnabled = true;
            this.ddlNumShifts.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.ddlNumShifts.Location = new System.Drawing.Point(182, 208);
            this.ddlNumShifts.Name = "ddlNumShifts";
            this.ddlNumShifts.Size = new System.Drawing.Size(52, 21);
            this.ddlNumShifts.TabIndex = 11;
            this.ddlNumShifts.SelectedIndexChanged += new System.EventHandler(this.ddlNumShifts_SelectedIndexChanged);
            // 
            // ddlCompanyName
            // 
            this.ddlCompanyName.FormattingEnabled = true;
            this.ddlCompanyName.Location = new System.Drawing.Point(182, 37);
            this.ddlCompanyName.Name = "ddlCompanyName";
            this.ddlCompanyName.Size = new System.Drawing.Size(225, 21);
            this.ddlCompanyName.TabIndex = 1;
            this.ddlCompanyName.SelectedIndexChanged += new System.EventHandler(this.ddlCompanyName_SelectedIndexChanged);
            // 
            // ddlBuildingType
            // 
            this.ddlBuildingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlBuildingType.FormattingEnabled = true;
            this.ddlBuildingType.Location = new System.Drawing.Point(182, 154);
            this.ddlBuildingType.Name = "ddlBuildingType";
            this.ddlBuildingType.Size = new System.Drawing.Size(174, 21);
            this.ddlBuildingType.TabIndex = 9;
            // 
            // dtJobDateInstalled
            // 
            this.dtJobDateInstalled.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtJobDateInstalled.Location = new System.Drawing.Point(182, 102);
            this.dtJobDateInstalled.Name = "dtJobDateInstalled";
            this.dtJobDateInstalled.Size = new System.Drawing.Size(174, 20);
            this.dtJobDateInstalled.TabIndex = 7;
            // 
            // btnSaveJob
            // 
            this.btnSaveJob.Location = new System.Drawing.Point(129, 261);
            this.btnSaveJob.Name = "btnSaveJob";
            this.btnSaveJob.Size = new System.Drawing.Size(75, 23);
            this.btnSaveJob.TabIndex = 12;
            this.btnSaveJob.Text = "&Save";
            this.btnSaveJob.UseVisualStyleBackColor = true;
            this.btnSaveJob.Click += new System.EventHandler(this.btnSaveJob_Click);
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(93, 75);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(71, 13);
            this.lblProjectName.TabIndex = 11;
            this.lblProjectName.Text = "Project Name";
            // 
            // lblRemoved
            // 
            this.lblRemoved.AutoSize = true;
            this.lblRemoved.Location = new System.Drawing.Point(85, 129);
            this.lblRemoved.Name = "lblRemoved";
            this.lblRemoved.Size = new System.Drawing.Size(79, 13);
            this.lblRemoved.TabIndex = 13;
            this.lblRemoved.Text = "Date Removed";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(57, 181);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(107, 13);
            this.lblSize.TabIndex = 15;
            this.lblSize.Text = "Building Size in sq. ft.";
            // 
            // lblShifts
            // 
            this.lblShifts.AutoSize = true;
            this.lblShifts.Location = new System.Drawing.Point(79, 208);
            this.lblShifts.Name = "lblShifts";
            this.lblShifts.Size = new System.Drawing.Size(85, 13);
            this.lblShifts.TabIndex = 16;
            this.lblShifts.Text = "Number of Shifts";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(93, 154);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(71, 13);
            this.lblType.TabIndex = 14;
            this.lblType.Text = "Building Type";
            // 
            // lblInstall
            // 
            this.lblInstall.AutoSize = true;
            this.lblInstall.Location = new System.Drawing.Point(92, 103);
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.Size = new System.Drawing.Size(72, 13);
            this.lblInstall.TabIndex = 12;
            this.lblInstall.Text = "Date Installed";
            // 
            // lblCmpyName
            // 
            this.lblCmpyName.AutoSize = true;
            this.lblCmpyName.Location = new System.Drawing.Point(82, 37);
            this.lblCmpyName.Name = "lblCmpyName";
            this.lblCmpyName.Size = new System.Drawing.Size(82, 13);
            this.lblCmpyName.TabIndex = 10;
            this.lblCmpyName.Text = "Company Name";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(291, 261);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(464, 44);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(35, 13);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "label1";
            this.lblCompany.Visible = false;
            // 
            // txtProject
            // 
            this.txtProject.Location = new System.Drawing.Point(182, 70);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(225, 20);
            this.txtProject.TabIndex = 4;
            this.txtProject.TextChanged += new System.EventHandler(this.txtProject_TextChanged);
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(464, 76);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(35, 13);
            this.lblProject.TabIndex = 6;
            this.lblProject.Text = "label1";
            this.lblProject.Visible = false;
            // 
            // btnRenameCompany
            // 
            this.btnRenameCompany.Location = new System.Drawing.Point(413, 37);
            this.btnRenameCompany.Name = "btnRenameCompany";
            this.btnRenameCompany.Size = new System.Drawing.Size(59, 20);
            this.btnRenameCompany.TabIndex = 17;
            this.btnRenameCompany.Text = "Rename";
            this.btnRenameCompany.UseVisualStyleBackColor = true;
            this.btnRenameCompany.Click += new System.EventHandler(this.btnRenameCompany_Click);
            // 
            // btnRenameJob
            // 
            this.btnRenameJob.Location = new System.Drawing.Point(413, 75);
            this.btnRenameJob.Name = "btnRenameJob";
            this.btnRenameJob.Size = new System.Drawing.Size(59, 20);
            this.btnRenameJob.TabIndex = 18;
            this.btnRenameJob.Text = "Rename";
            this.btnRenameJob.UseVisualStyleBackColor = true;
            this.btnRenameJob.Click += new System.EventHandler(this.btnRenameJob_Click);
            // 
            // frmJob
            // 
            this.AcceptButton = this.btnSaveJob;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(535, 313);
            this.Controls.Add(this.btnRenameJob);
            this.Controls.Add(this.btnRenameCompany);
            this.Controls.Add(this.lblProject);
            this.Controls.Add(this.txtProject);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.lblRemoved);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.dtJobDateRemoved);
            this.Controls.Add(this.lblShifts);
            this.Controls.Add(this.ddlBuildingSize);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.ddlNumShifts);
            this.Controls.Add(this.lblInstall);
            this.Controls.Add(this.ddlCompanyName);
            this.Controls.Add(this.ddlBuildingType);
            this.Controls.Add(this.lblCmpyName);
            this.Controls.Add(this.dtJobDateInstalled);
            this.Controls.Add(this.btnDeleteJob);
            this.Controls.Add(this.btnSaveJob);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmJob";
            this.Text = "Job";
            this.Load += new System.EventHandler(this.frmJob_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
