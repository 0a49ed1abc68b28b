namespace DL6
{
    partial class frmGroup
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox ddlGroup;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Button btnNewGroup;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblAreaType;
        private System.Windows.Forms.ComboBox ddlAreaType;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.ComboBox ddlDelay;
        private System.Windows.Forms.Label lblExistingWattage;
        private System.Windows.Forms.TextBox txtExistingWattage;
        private System.Windows.Forms.Label lblRetrofitWattage;
        private System.Windows.Forms.TextBox txtRetrofitWattage;
        private System.Windows.Forms.Label lblInstall;
        private System.Windows.Forms.DateTimePicker dtInstall;
        private System.Windows.Forms.Label lblRemoval;
        private System.Windows.Forms.DateTimePicker dtRemoval;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblGroupLoggers;
        private System.Windows.Forms.ListBox lstGroupLoggers;
        private System.Windows.Forms.Button btnAddLogger;
        private System.Windows.Forms.Button btnRemoveLogger;
        private System.Windows.Forms.Label lblAvailableLoggers;
        private System.Windows.Forms.ListBox lstAvailableLoggers;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGroup));
            this.lblJob = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.ddlGroup = new System.Windows.Forms.ComboBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.btnNewGroup = new System.Windows.Forms.Button();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblAreaType = new System.Windows.Forms.Label();
            this.ddlAreaType = new System.Windows.Forms.ComboBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.ddlDelay = new System.Windows.Forms.ComboBox();
            this.lblExistingWattage = new System.Windows.Forms.Label();
            this.txtExistingWattage = new System.Windows.Forms.TextBox();
            this.lblRetrofitWattage = new System.Windows.Forms.Label();
            this.txtRetrofitWattage = new System.Windows.Forms.TextBox();
            this.lblInstall = new System.Windows.Forms.Label();
            this.dtInstall = new System.Windows.Forms.DateTimePicker();
            this.lblRemoval = new System.Windows.Forms.Label();
            this.dtRemoval = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblGroupLoggers = new System.Windows.Forms.Label();
            this.lstGroupLoggers = new System.Windows.Forms.ListBox();
            this.btnAddLogger = new System.Windows.Forms.Button();
            this.btnRemoveLogger = new System.Windows.Forms.Button();
            this.lblAvailableLoggers = new System.Windows.Forms.Label();
            this.lstAvailableLoggers = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblJob
            // 
            this.lblJob.AutoSize = true;
            this.lblJob.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblJob.Location = new System.Drawing.Point(12, 12);
            this.lblJob.Name = "lblJob";
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(12, 44);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Group";
            // 
            // ddlGroup
            // 
            this.ddlGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlGroup.Location = new System.Drawing.Point(120, 41);
            this.ddlGroup.Name = "ddlGroup";
            this.ddlGroup.Size = new System.Drawing.Size(200, 21);
            this.ddlGroup.TabIndex = 1;
            this.ddlGroup.SelectedIndexChanged += new System.EventHandler(this.ddlGroup_SelectedIndexChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(12, 74);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Text = "New group name";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(120, 71);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(120, 20);
            this.txtGroupName.TabIndex = 2;
            // 
            // btnNewGroup
            // 
            this.btnNewGroup.Location = new System.Drawing.Point(246, 69);
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.Size = new System.Drawing.Size(75, 23);
            this.btnNewGroup.TabIndex = 3;
            this.btnNewGroup.Text = "&New Group";
            this.btnNewGroup.UseVisualStyleBackColor = true;
            this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(12, 110);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Text = "Location";
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(120, 107);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(200, 20);
            this.txtLocation.TabIndex = 4;
            // 
            // lblAreaType
            // 
            this.lblAreaType.AutoSize = true;
            this.lblAreaType.Location = new System.Drawing.Point(12, 137);
            this.lblAreaType.Name = "lblAreaType";
            this.lblAreaType.Text = "Area type";
            // 
            // ddlAreaType
            // 
            this.ddlAreaType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAreaType.Location = new System.Drawing.Point(120, 134);
            this.ddlAreaType.Name = "ddlAreaType";
            this.ddlAreaType.Size = new System.Drawing.Size(200, 21);
            this.ddlAreaType.TabIndex = 5;
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(12, 164);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Text = "Delay";
            // 
            // ddlDelay
            // 
            this.ddlDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDelay.Location = new System.Drawing.Point(120, 161);
            this.ddlDelay.Name = "ddlDelay";
            this.ddlDelay.Size = new System.Drawing.Size(60, 21);
            this.ddlDelay.TabIndex = 6;
            // 
            // lblExistingWattage
            // 
            this.lblExistingWattage.AutoSize = true;
            this.lblExistingWattage.Location = new System.Drawing.Point(12, 191);
            this.lblExistingWattage.Name = "lblExistingWattage";
            this.lblExistingWattage.Text = "Existing wattage";
            // 
            // txtExistingWattage
            // 
            this.txtExistingWattage.Location = new System.Drawing.Point(120, 188);
            this.txtExistingWattage.Name = "txtExistingWattage";
            this.txtExistingWattage.Size = new System.Drawing.Size(60, 20);
            this.txtExistingWattage.TabIndex = 7;
            this.txtExistingWattage.Text = "0";
            // 
            // lblRetrofitWattage
            // 
            this.lblRetrofitWattage.AutoSize = true;
            this.lblRetrofitWattage.Location = new System.Drawing.Point(12, 218);
            this.lblRetrofitWattage.Name = "lblRetrofitWattage";
            this.lblRetrofitWattage.Text = "Retrofit wattage";
            // 
            // txtRetrofitWattage
            // 
            this.txtRetrofitWattage.Location = new System.Drawing.Point(120, 215);
            this.txtRetrofitWattage.Name = "txtRetrofitWattage";
            this.txtRetrofitWattage.Size = new System.Drawing.Size(60, 20);
            this.txtRetrofitWattage.TabIndex = 8;
            this.txtRetrofitWattage.Text = "0";
            // 
            // lblInstall
            // 
            this.lblInstall.AutoSize = true;
            this.lblInstall.Location = new System.Drawing.Point(12, 245);
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.Text = "Install date";
            // 
            // dtInstall
            // 
            this.dtInstall.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtInstall.Location = new System.Drawing.Point(120, 242);
            this.dtInstall.Name = "dtInstall";
            this.dtInstall.Size = new System.Drawing.Size(120, 20);
            this.dtInstall.TabIndex = 9;
            // 
            // lblRemoval
            // 
            this.lblRemoval.AutoSize = true;
            this.lblRemoval.Location = new System.Drawing.Point(12, 272);
            this.lblRemoval.Name = "lblRemoval";
            this.lblRemoval.Text = "Removal date";
            // 
            // dtRemoval
            // 
            this.dtRemoval.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtRemoval.Location = new System.Drawing.Point(120, 269);
            this.dtRemoval.Name = "dtRemoval";
            this.dtRemoval.Size = new System.Drawing.Size(120, 20);
            this.dtRemoval.TabIndex = 10;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(120, 302);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblGroupLoggers
            // 
            this.lblGroupLoggers.AutoSize = true;
            this.lblGroupLoggers.Location = new System.Drawing.Point(350, 44);
            this.lblGroupLoggers.Name = "lblGroupLoggers";
            this.lblGroupLoggers.Text = "Loggers in the group";
            // 
            // lstGroupLoggers
            // 
            this.lstGroupLoggers.Location = new System.Drawing.Point(350, 62);
            this.lstGroupLoggers.Name = "lstGroupLoggers";
            this.lstGroupLoggers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstGroupLoggers.Size = new System.Drawing.Size(240, 108);
            this.lstGroupLoggers.TabIndex = 12;
            // 
            // btnAddLogger
            // 
            this.btnAddLogger.Location = new System.Drawing.Point(350, 178);
            this.btnAddLogger.Name = "btnAddLogger";
            this.btnAddLogger.Size = new System.Drawing.Size(75, 23);
            this.btnAddLogger.TabIndex = 13;
            this.btnAddLogger.Text = "&Add";
            this.btnAddLogger.UseVisualStyleBackColor = true;
            this.btnAddLogger.Click += new System.EventHandler(this.btnAddLogger_Click);
            // 
            // btnRemoveLogger
            // 
            this.btnRemoveLogger.Location = new System.Drawing.Point(435, 178);
            this.btnRemoveLogger.Name = "btnRemoveLogger";
            this.btnRemoveLogger.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveLogger.TabIndex = 14;
            this.btnRemoveLogger.Text = "&Remove";
            this.btnRemoveLogger.UseVisualStyleBackColor = true;
            this.btnRemoveLogger.Click += new System.EventHandler(this.btnRemoveLogger_Click);
            // 
            // lblAvailableLoggers
            // 
            this.lblAvailableLoggers.AutoSize = true;
            this.lblAvailableLoggers.Location = new System.Drawing.Point(350, 212);
            this.lblAvailableLoggers.Name = "lblAvailableLoggers";
            this.lblAvailableLoggers.Text = "Other loggers with readings";
            // 
            // lstAvailableLoggers
            // 
            this.lstAvailableLoggers.Location = new System.Drawing.Point(350, 230);
            this.lstAvailableLoggers.Name = "lstAvailableLoggers";
            this.lstAvailableLoggers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAvailableLoggers.Size = new System.Drawing.Size(240, 108);
            this.lstAvailableLoggers.TabIndex = 15;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(515, 352);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(604, 387);
            this.Controls.Add(this.lblJob);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.ddlGroup);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.btnNewGroup);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblAreaType);
            this.Controls.Add(this.ddlAreaType);
            this.Controls.Add(this.lblDelay);
            this.Controls.Add(this.ddlDelay);
            this.Controls.Add(this.lblExistingWattage);
            this.Controls.Add(this.txtExistingWattage);
            this.Controls.Add(this.lblRetrofitWattage);
            this.Controls.Add(this.txtRetrofitWattage);
            this.Controls.Add(this.lblInstall);
            this.Controls.Add(this.dtInstall);
            this.Controls.Add(this.lblRemoval);
            this.Controls.Add(this.dtRemoval);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblGroupLoggers);
            this.Controls.Add(this.lstGroupLoggers);
            this.Controls.Add(this.btnAddLogger);
            this.Controls.Add(this.btnRemoveLogger);
            this.Controls.Add(this.lblAvailableLoggers);
            this.Controls.Add(this.lstAvailableLoggers);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGroup";
            this.Text = "Logger Groups";
            this.Load += new System.EventHandler(this.frmGroup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
