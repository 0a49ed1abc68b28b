namespace DL6
{
    partial class frmDownload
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownload));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblJob = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lnkFindDevices = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNumDevices = new System.Windows.Forms.Label();
            this.ddlSerial = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblVoltage = new System.Windows.Forms.Label();
            this.lblTimeDifference = new System.Windows.Forms.Label();
            this.lblSystemDateTime = new System.Windows.Forms.Label();
            this.lblDLDateTime = new System.Windows.Forms.Label();
            this.txtDownloadRetrofitWattage = new System.Windows.Forms.TextBox();
            this.txtDownloadExistingWattage = new System.Windows.Forms.TextBox();
            this.ddlDownloadDelay = new System.Windows.Forms.ComboBox();
            this.ddlArea = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtDownloadRoomLocation = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.txtHour = new System.Windows.Forms.TextBox();
            this.lblHour = new System.Windows.Forms.Label();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.txtDay = new System.Windows.Forms.TextBox();
            this.lblDay = new System.Windows.Forms.Label();
            this.radSub = new System.Windows.Forms.RadioButton();
            this.radAdd = new System.Windows.Forms.RadioButton();
            this.lblShift = new System.Windows.Forms.Label();
            this.lblRemoved = new System.Windows.Forms.Label();
            this.lblInstall = new System.Windows.Forms.Label();
            this.lblUsing2 = new System.Windows.Forms.Label();
            this.dtEndUsing = new System.Windows.Forms.DateTimePicker();
            this.lblUsed1 = new System.Windows.Forms.Label();
            this.dtStartUsing = new System.Windows.Forms.DateTimePicker();
            this.lblRemovedDate = new System.Windows.Forms.Label();
            this.lblInstalledDate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(62, 51);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(163, 24);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "Data Logger Info";
            // 
            // lblJob
            // 
            this.lblJob.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJob.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblJob.Location = new System.Drawing.Point(29, 9);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(680, 31);
            this.lblJob.TabIndex = 67;
            this.lblJob.Text = "Current Job";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(574, 481);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 23);
            this.btnClose.TabIndex = 106;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lnkFindDevices
            // 
            this.lnkFindDevices.AutoSize = true;
            this.lnkFindDevices.Location = new System.Drawing.Point(408, 112);
            this.lnkFindDevices.Name = "lnkFindDevices";
            this.lnkFindDevices.Size = new System.Drawing.Size(69, 13);
            this.lnkFindDevices.TabIndex = 72;
            this.lnkFindDevices.TabStop = true;
            this.lnkFindDevices.Text = "Find Devices";
            this.lnkFindDevices.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFindDevices_LinkClicked);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.LightCyan;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(311, 83);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel1.TabIndex = 71;
            // 
            // lblNumDevices
            // 
            this.lblNumDevices.AutoSize = true;
            this.lblNumDevices.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lblNumDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumDevices.Location = new System.Drawing.Point(289, 112);
            this.lblNumDevices.Margin = new System.Windows.Forms.Padding(0);
            this.lblNumDevices.Name = "lblNumDevices";
            this.lblNumDevices.Size = new System.Drawing.Size(103, 13);
            this.lblNumDevices.TabIndex = 1;
            this.lblNumDevices.Text = "Found 0 Devices";
            // 
            // ddlSerial
            // 
            this.ddlSerial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSerial.FormattingEnabled = true;
            this.ddlSerial.Location = new System.Drawing.Point(166, 112);
            this.ddlSerial.Name = "ddlSerial";
            this.ddlSerial.Size = new System.Drawing.Size(100, 21);
            this.ddlSerial.TabIndex = 70;
            this.ddlSerial.SelectedIndexChanged += new System.EventHandler(this.ddlSerial_SelectedIndexChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(84, 115);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(73, 13);
            this.label46.TabIndex = 69;
            this.label46.Text = "Serial Number";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label71.Location = new System.Drawing.Point(145, 260);
            this.label71.Margin = new System.Windows.Forms.Padding(6);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(40, 13);
            this.label71.TabIndex = 78;
            this.label71.Text = "Status:";
            this.label71.Visible = false;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label67.Location = new System.Drawing.Point(103, 234);
            this.label67.Margin = new System.Windows.Forms.Padding(6);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(82, 13);
            this.label67.TabIndex = 77;
            this.label67.Text = "Battery Voltage:";
            this.label67.Visible = false;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.Location = new System.Drawing.Point(100, 208);
            this.label68.Margin = new System.Windows.Forms.Padding(6);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(85, 13);
            this.label68.TabIndex = 76;
            this.label68.Text = "Time Difference:";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.Location = new System.Drawing.Point(87, 182);
            this.label69.Margin = new System.Windows.Forms.Padding(6);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(98, 13);
            this.label69.TabIndex = 75;
            this.label69.Text = "System Date/Time:";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label70.Location = new System.Drawing.Point(62, 156);
            this.label70.Margin = new System.Windows.Forms.Padding(6);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(123, 13);
            this.label70.TabIndex = 74;
            this.label70.Text = "Data Logger Date/Time:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(224, 260);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 13);
            this.lblStatus.TabIndex = 83;
            this.lblStatus.Text = "status";
            this.lblStatus.Visible = false;
            // 
            // lblVoltage
            // 
            this.lblVoltage.AutoSize = true;
            this.lblVoltage.Location = new System.Drawing.Point(224, 234);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(42, 13);
            this.lblVoltage.TabIndex = 82;
            this.lblVoltage.Text = "voltage";
            this.lblVoltage.Visible = false;
            // 
            // lblTimeDifference
            // 
            this.lblTimeDifference.AutoSize = true;
            this.lblTimeDifference.Location = new System.Drawing.Point(224, 208);
            this.lblTimeDifference.Name = "lblTimeDifference";
            this.lblTimeDifference.Size = new System.Drawing.Size(71, 13);
            this.lblTimeDifference.TabIndex = 81;
            this.lblTimeDifference.Text = "logger-system";
            // 
            // lblSystemDateTime
            // 
            this.lblSystemDateTime.AutoSize = true;
            this.lblSystemDateTime.Location = new System.Drawing.Point(224, 182);
            this.lblSystemDateTime.Name = "lblSystemDateTime";
            this.lblSystemDateTime.Size = new System.Drawing.Size(87, 13);
            this.lblSystemDateTime.TabIndex = 80;
            this.lblSystemDateTime.Text = "system date/time";
            // 
            // lblDLDateTime
            // 
            this.lblDLDateTime.AutoSize = true;
            this.lblDLDateTime.Location = new System.Drawing.Point(224, 156);
            this.lblDLDateTime.Name = "lblDLDateTime";
            this.lblDLDateTime.Size = new System.Drawing.Size(63, 13);
            this.lblDLDateTime.TabIndex = 79;
            this.lblDLDateTime.Text = "dl date/time";
            // 
            // txtDownloadRetrofitWattage
            // 
            this.txtDownloadRetrofitWattage.Location = new System.Drawing.Point(448, 260);
            this.txtDownloadRetrofitWattage.Name = "txtDownloadRetrofitWattage";
            this.txtDownloadRetrofitWattage.Size = new System.Drawing.Size(50, 20);
            this.txtDownloadRetrofitWattage.TabIndex = 92;
            this.txtDownloadRetrofitWattage.TextChanged += new System.EventHandler(this.txtDownloadRetrofitWattage_TextChanged);
            // 
            // txtDownloadExistingWattage
            // 
            this.txtDownloadExistingWattage.Location = new System.Drawing.Point(448, 234);
            this.txtDownloadExistingWattage.Name = "txtDownloadExistingWattage";
            this.txtDownloadExistingWattage.Size = new System.Drawing.Size(50, 20);
            this.txtDownloadExistingWattage.TabIndex = 90;
            this.txtDownloadExistingWattage.TextChanged += new System.EventHandler(this.txtDownloadExistingWattage_TextChanged);
            // 
            // ddlDownloadDelay
            // 
            this.ddlDownloadDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDownloadDelay.FormattingEnabled = true;
            this.ddlDownloadDelay.Location = new System.Drawing.Point(448, 206);
            this.ddlDownloadDelay.Name = "ddlDownloadDelay";
            this.ddlDownloadDelay.Size = new System.Drawing.Size(50, 21);
            this.ddlDownloadDelay.TabIndex = 89;
            this.ddlDownloadDelay.SelectedIndexChanged += new System.EventHandler(this.ddlDownloadDelay_SelectedIndexChanged);
            // 
            // ddlArea
            // 
            this.ddlArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlArea.FormattingEnabled = true;
            this.ddlArea.Location = new System.Drawing.Point(448, 179);
            this.ddlArea.Name = "ddlArea";
            this.ddlArea.Size = new System.Drawing.Size(169, 21);
            this.ddlArea.TabIndex = 87;
            this.ddlArea.SelectedIndexChanged += new System.EventHandler(this.ddlArea_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(357, 260);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(85, 13);
            this.label33.TabIndex = 93;
            this.label33.Text = "Retrofit Wattage";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(355, 234);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(87, 13);
            this.label42.TabIndex = 91;
            this.label42.Text = "Existing Wattage";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(408, 206);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(34, 13);
            this.label43.TabIndex = 88;
            this.label43.Text = "Delay";
            // 
            // txtDownloadRoomLocation
            // 
            this.txtDownloadRoomLocation.Location = new System.Drawing.Point(448, 153);
            this.txtDownloadRoomLocation.Name = "txtDownloadRoomLocation";
            this.txtDownloadRoomLocation.Size = new System.Drawing.Size(169, 20);
            this.txtDownloadRoomLocation.TabIndex = 84;
            this.txtDownloadRoomLocation.TextChanged += new System.EventHandler(this.txtDownloadRoomLocation_TextChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(386, 179);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(56, 13);
            this.label44.TabIndex = 86;
            this.label44.Text = "Area Type";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(363, 153);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(79, 13);
            this.label45.TabIndex = 85;
            this.label45.Text = "Room Location";
            // 
            // btnView
            // 
            this.btnView.Enabled = false;
            this.btnView.Location = new System.Drawing.Point(65, 481);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(120, 23);
            this.btnView.TabIndex = 100;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // txtHour
            // 
            this.txtHour.Location = new System.Drawing.Point(492, 426);
            this.txtHour.Name = "txtHour";
            this.txtHour.Size = new System.Drawing.Size(43, 20);
            this.txtHour.TabIndex = 98;
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(460, 429);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(30, 13);
            this.lblHour.TabIndex = 111;
            this.lblHour.Text = "Hour";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(579, 426);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(43, 20);
            this.txtMin.TabIndex = 99;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(547, 429);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(24, 13);
            this.lblMin.TabIndex = 109;
            this.lblMin.Text = "Min";
            // 
            // txtDay
            // 
            this.txtDay.Location = new System.Drawing.Point(409, 426);
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(43, 20);
            this.txtDay.TabIndex = 97;
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(377, 429);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(26, 13);
            this.lblDay.TabIndex = 107;
            this.lblDay.Text = "Day";
            // 
            // radSub
            // 
            this.radSub.AutoSize = true;
            this.radSub.Location = new System.Drawing.Point(543, 396);
            this.radSub.Name = "radSub";
            this.radSub.Size = new System.Drawing.Size(110, 17);
            this.radSub.TabIndex = 96;
            this.radSub.TabStop = true;
            this.radSub.Text = "Subtract from time";
            this.radSub.UseVisualStyleBackColor = true;
            // 
            // radAdd
            // 
            this.radAdd.AutoSize = true;
            this.radAdd.Location = new System.Drawing.Point(448, 397);
            this.radAdd.Name = "radAdd";
            this.radAdd.Size = new System.Drawing.Size(78, 17);
            this.radAdd.TabIndex = 95;
            this.radAdd.TabStop = true;
            this.radAdd.Text = "Add to time";
            this.radAdd.UseVisualStyleBackColor = true;
            // 
            // lblShift
            // 
            this.lblShift.AutoSize = true;
            this.lblShift.Location = new System.Drawing.Point(376, 401);
            this.lblShift.Name = "lblShift";
            this.lblShift.Size = new System.Drawing.Size(54, 13);
            this.lblShift.TabIndex = 104;
            this.lblShift.Text = "Shift Date";
            // 
            // lblRemoved
            // 
            this.lblRemoved.AutoSize = true;
            this.lblRemoved.Location = new System.Drawing.Point(118, 316);
            this.lblRemoved.Name = "lblRemoved";
            this.lblRemoved.Size = new System.Drawing.Size(79, 13);
            this.lblRemoved.TabIndex = 103;
            this.lblRemoved.Text = "Date Removed";
            // 
            // lblInstall
            // 
            this.lblInstall.AutoSize = true;
            this.lblInstall.Location = new System.Drawing.Point(125, 290);
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.Size = new System.Drawing.Size(72, 13);
            this.lblInstall.TabIndex = 102;
            this.lblInstall.Text = "Date Installed";
            // 
            // lblUsing2
            // 
            this.lblUsing2.AutoSize = true;
            this.lblUsing2.Location = new System.Drawing.Point(363, 365);
            this.lblUsing2.Name = "lblUsing2";
            this.lblUsing2.Size = new System.Drawing.Size(56, 13);
            this.lblUsing2.TabIndex = 115;
            this.lblUsing2.Text = "End Using";
            // 
            // dtEndUsing
            // 
            this.dtEndUsing.CustomFormat = "MM/dd/yyyy h:mm tt ";
            this.dtEndUsing.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndUsing.Location = new System.Drawing.Point(448, 364);
            this.dtEndUsing.Name = "dtEndUsing";
            this.dtEndUsing.ShowUpDown = true;
            this.dtEndUsing.Size = new System.Drawing.Size(174, 20);
            this.dtEndUsing.TabIndex = 113;
            // 
            // lblUsed1
            // 
            this.lblUsed1.AutoSize = true;
            this.lblUsed1.Location = new System.Drawing.Point(370, 339);
            this.lblUsed1.Name = "lblUsed1";
            this.lblUsed1.Size = new System.Drawing.Size(59, 13);
            this.lblUsed1.TabIndex = 114;
            this.lblUsed1.Text = "Start Using";
            // 
            // dtStartUsing
            // 
            this.dtStartUsing.CustomFormat = "MM/dd/yyyy h:mm tt ";
            this.dtStartUsing.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartUsing.Location = new System.Drawing.Point(448, 338);
            this.dtStartUsing.Name = "dtStartUsing";
            this.dtStartUsing.ShowUpDown = true;
            this.dtStartUsing.Size = new System.Drawing.Size(174, 20);
            this.dtStartUsing.TabIndex = 112;
            // 
            // lblRemovedDate
            // 
            this.lblRemovedDate.AutoSize = true;
            this.lblRemovedDate.Location = new System.Drawing.Point(212, 316);
            this.lblRemovedDate.Name = "lblRemovedDate";
            this.lblRemovedDate.Size = new System.Drawing.Size(119, 13);
            this.lblRemovedDate.TabIndex = 117;
            this.lblRemovedDate.Text = "Logger not downloaded";
            // 
            // lblInstalledDate
            // 
            this.lblInstalledDate.AutoSize = true;
            this.lblInstalledDate.Location = new System.Drawing.Point(212, 290);
            this.lblInstalledDate.Name = "lblInstalledDate";
            this.lblInstalledDate.Size = new System.Drawing.Size(119, 13);
            this.lblInstalledDate.TabIndex = 116;
            this.lblInstalledDate.Text = "Logger not downloaded";
            // 
            // frmDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(721, 526);
            this.Controls.Add(this.lblRemovedDate);
            this.Controls.Add(this.lblInstalledDate);
            this.Controls.Add(this.lblUsing2);
            this.Controls.Add(this.dtEndUsing);
            this.Controls.Add(this.lblUsed1);
            this.Controls.Add(this.dtStartUsing);
            this.Controls.Add(this.txtHour);
            this.Controls.Add(this.lblNumDevices);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.txtDay);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.radSub);
            this.Controls.Add(this.radAdd);
            this.Controls.Add(this.lblShift);
            this.Controls.Add(this.lblRemoved);
            this.Controls.Add(this.lblInstall);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.txtDownloadRetrofitWattage);
            this.Controls.Add(this.txtDownloadExistingWattage);
            this.Controls.Add(this.ddlDownloadDelay);
            this.Controls.Add(this.ddlArea);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.txtDownloadRoomLocation);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblVoltage);
            this.Controls.Add(this.lblTimeDifference);
            this.Controls.Add(this.lblSystemDateTime);
            this.Controls.Add(this.lblDLDateTime);
            this.Controls.Add(this.label71);
            this.Controls.Add(this.label67);
            this.Controls.Add(this.label68);
            this.Controls.Add(this.label69);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.lnkFindDevices);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.ddlSerial);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblJob);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDownload";
            this.Text = "Download Data Logger Data";
            this.Load += new System.EventHandler(this.frmDownload_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.LinkLabel lnkFindDevices;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblNumDevices;
        private System.Windows.Forms.ComboBox ddlSerial;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblVoltage;
        private System.Windows.Forms.Label lblTimeDifference;
        private System.Windows.Forms.Label lblSystemDateTime;
        private System.Windows.Forms.Label lblDLDateTime;
        private System.Windows.Forms.TextBox txtDownloadRetrofitWattage;
        private System.Windows.Forms.TextBox txtDownloadExistingWattage;
        private System.Windows.Forms.ComboBox ddlDownloadDelay;
        private System.Windows.Forms.ComboBox ddlArea;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtDownloadRoomLocation;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.TextBox txtHour;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.TextBox txtDay;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.RadioButton radSub;
        private System.Windows.Forms.RadioButton radAdd;
        private System.Windows.Forms.Label lblShift;
        private System.Windows.Forms.Label lblRemoved;
        private System.Windows.Forms.Label lblInstall;
        private System.Windows.Forms.Label lblUsing2;
        private System.Windows.Forms.DateTimePicker dtEndUsing;
        private System.Windows.Forms.Label lblUsed1;
        private System.Windows.Forms.DateTimePicker dtStartUsing;
        private System.Windows.Forms.Label lblRemovedDate;
        private System.Windows.Forms.Label lblInstalledDate;
    }
}
