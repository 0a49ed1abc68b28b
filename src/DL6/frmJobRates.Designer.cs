namespace DL6
{
    partial class frmJobRates
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblScheme;
        private System.Windows.Forms.RadioButton radStandard;
        private System.Windows.Forms.RadioButton radCustom;
        private System.Windows.Forms.Label lblUtility;
        private System.Windows.Forms.ComboBox ddlUtility;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.ComboBox ddlSchedule;
        private System.Windows.Forms.Button btnUseSchedule;
        private System.Windows.Forms.Label lblRates;
        private System.Windows.Forms.ListBox lstRates;
        private System.Windows.Forms.Label lblConsumption;
        private System.Windows.Forms.TextBox txtConsumption;
        private System.Windows.Forms.Label lblDemand;
        private System.Windows.Forms.TextBox txtDemand;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblSunday;
        private System.Windows.Forms.ComboBox ddlSunday;
        private System.Windows.Forms.Label lblMonday;
        private System.Windows.Forms.ComboBox ddlMonday;
        private System.Windows.Forms.Label lblTuesday;
        private System.Windows.Forms.ComboBox ddlTuesday;
        private System.Windows.Forms.Label lblWednesday;
        private System.Windows.Forms.ComboBox ddlWednesday;
        private System.Windows.Forms.Label lblThursday;
        private System.Windows.Forms.ComboBox ddlThursday;
        private System.Windows.Forms.Label lblFriday;
        private System.Windows.Forms.ComboBox ddlFriday;
        private System.Windows.Forms.Label lblSaturday;
        private System.Windows.Forms.ComboBox ddlSaturday;
        private System.Windows.Forms.Button btnSaveRate;
        private System.Windows.Forms.Button btnRemoveRate;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJobRates));
            this.lblJob = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblScheme = new System.Windows.Forms.Label();
            this.radStandard = new System.Windows.Forms.RadioButton();
            this.radCustom = new System.Windows.Forms.RadioButton();
            this.lblUtility = new System.Windows.Forms.Label();
            this.ddlUtility = new System.Windows.Forms.ComboBox();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.ddlSchedule = new System.Windows.Forms.ComboBox();
            this.btnUseSchedule = new System.Windows.Forms.Button();
            this.lblRates = new System.Windows.Forms.Label();
            this.lstRates = new System.Windows.Forms.ListBox();
            this.lblConsumption = new System.Windows.Forms.Label();
            this.txtConsumption = new System.Windows.Forms.TextBox();
            this.lblDemand = new System.Windows.Forms.Label();
            this.txtDemand = new System.Windows.Forms.TextBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblSunday = new System.Windows.Forms.Label();
            this.ddlSunday = new System.Windows.Forms.ComboBox();
            this.lblMonday = new System.Windows.Forms.Label();
            this.ddlMonday = new System.Windows.Forms.ComboBox();
            this.lblTuesday = new System.Windows.Forms.Label();
            this.ddlTuesday = new System.Windows.Forms.ComboBox();
            this.lblWednesday = new System.Windows.Forms.Label();
            this.ddlWednesday = new System.Windows.Forms.ComboBox();
            this.lblThursday = new System.Windows.Forms.Label();
            this.ddlThursday = new System.Windows.Forms.ComboBox();
            this.lblFriday = new System.Windows.Forms.Label();
            this.ddlFriday = new System.Windows.Forms.ComboBox();
            this.lblSaturday = new System.Windows.Forms.Label();
            this.ddlSaturday = new System.Windows.Forms.ComboBox();
            this.btnSaveRate = new System.Windows.Forms.Button();
            this.btnRemoveRate = new System.Windows.Forms.Button();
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
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(12, 40);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Text = "Utility and schedule";
            // 
            // lblScheme
            // 
            this.lblScheme.AutoSize = true;
            this.lblScheme.Location = new System.Drawing.Point(130, 40);
            this.lblScheme.Name = "lblScheme";
            this.lblScheme.Text = "(none)";
            // 
            // radStandard
            // 
            this.radStandard.AutoSize = true;
            this.radStandard.Checked = true;
            this.radStandard.Location = new System.Drawing.Point(12, 66);
            this.radStandard.Name = "radStandard";
            this.radStandard.TabIndex = 1;
            this.radStandard.Text = "Standard utilities";
            this.radStandard.UseVisualStyleBackColor = true;
            this.radStandard.CheckedChanged += new System.EventHandler(this.radStandard_CheckedChanged);
            // 
            // radCustom
            // 
            this.radCustom.AutoSize = true;
            this.radCustom.Location = new System.Drawing.Point(150, 66);
            this.radCustom.Name = "radCustom";
            this.radCustom.TabIndex = 2;
            this.radCustom.Text = "Custom utilities";
            this.radCustom.UseVisualStyleBackColor = true;
            // 
            // lblUtility
            // 
            this.lblUtility.AutoSize = true;
            this.lblUtility.Location = new System.Drawing.Point(12, 98);
            this.lblUtility.Name = "lblUtility";
            this.lblUtility.Text = "Utility";
            // 
            // ddlUtility
            // 
            this.ddlUtility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlUtility.Location = new System.Drawing.Point(90, 95);
            this.ddlUtility.Name = "ddlUtility";
            this.ddlUtility.Size = new System.Drawing.Size(220, 21);
            this.ddlUtility.TabIndex = 3;
            this.ddlUtility.SelectedIndexChanged += new System.EventHandler(this.ddlUtility_SelectedIndexChanged);
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Location = new System.Drawing.Point(12, 125);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Text = "Schedule";
            // 
            // ddlSchedule
            // 
            this.ddlSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSchedule.Location = new System.Drawing.Point(90, 122);
            this.ddlSchedule.Name = "ddlSchedule";
            this.ddlSchedule.Size = new System.Drawing.Size(220, 21);
            this.ddlSchedule.TabIndex = 4;
            // 
            // btnUseSchedule
            // 
            this.btnUseSchedule.Location = new System.Drawing.Point(320, 120);
            this.btnUseSchedule.Name = "btnUseSchedule";
            this.btnUseSchedule.Size = new System.Drawing.Size(95, 23);
            this.btnUseSchedule.TabIndex = 5;
            this.btnUseSchedule.Text = "&Use Schedule";
            this.btnUseSchedule.UseVisualStyleBackColor = true;
            this.btnUseSchedule.Click += new System.EventHandler(this.btnUseSchedule_Click);
            // 
            // lblRates
            // 
            this.lblRates.AutoSize = true;
            this.lblRates.Location = new System.Drawing.Point(12, 160);
            this.lblRates.Name = "lblRates";
            this.lblRates.Text = "Job rates: consumption, demand";
            // 
            // lstRates
            // 
            this.lstRates.Location = new System.Drawing.Point(12, 178);
            this.lstRates.Name = "lstRates";
            this.lstRates.Size = new System.Drawing.Size(250, 225);
            this.lstRates.TabIndex = 6;
            this.lstRates.SelectedIndexChanged += new System.EventHandler(this.lstRates_SelectedIndexChanged);
            // 
            // lblConsumption
            // 
            this.lblConsumption.AutoSize = true;
            this.lblConsumption.Location = new System.Drawing.Point(280, 181);
            this.lblConsumption.Name = "lblConsumption";
            this.lblConsumption.Text = "Consumption rate";
            // 
            // txtConsumption
            // 
            this.txtConsumption.Location = new System.Drawing.Point(400, 178);
            this.txtConsumption.Name = "txtConsumption";
            this.txtConsumption.Size = new System.Drawing.Size(70, 20);
            this.txtConsumption.TabIndex = 7;
            // 
            // lblDemand
            // 
            this.lblDemand.AutoSize = true;
            this.lblDemand.Location = new System.Drawing.Point(280, 208);
            this.lblDemand.Name = "lblDemand";
            this.lblDemand.Text = "Demand rate";
            // 
            // txtDemand
            // 
            this.txtDemand.Location = new System.Drawing.Point(400, 205);
            this.txtDemand.Name = "txtDemand";
            this.txtDemand.Size = new System.Drawing.Size(70, 20);
            this.txtDemand.TabIndex = 8;
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(280, 235);
            this.lblStart.Name = "lblStart";
            this.lblStart.Text = "Start times";
            // 
            // lblSunday
            // 
            this.lblSunday.AutoSize = true;
            this.lblSunday.Location = new System.Drawing.Point(290, 259);
            this.lblSunday.Name = "lblSunday";
            this.lblSunday.Text = "Sunday";
            // 
            // ddlSunday
            // 
            this.ddlSunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSunday.Location = new System.Drawing.Point(400, 256);
            this.ddlSunday.Name = "ddlSunday";
            this.ddlSunday.Size = new System.Drawing.Size(70, 21);
            this.ddlSunday.TabIndex = 9;
            // 
            // lblMonday
            // 
            this.lblMonday.AutoSize = true;
            this.lblMonday.Location = new System.Drawing.Point(290, 286);
            this.lblMonday.Name = "lblMonday";
            this.lblMonday.Text = "Monday";
            // 
            // ddlMonday
            // 
            this.ddlMonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlMonday.Location = new System.Drawing.Point(400, 283);
            this.ddlMonday.Name = "ddlMonday";
            this.ddlMonday.Size = new System.Drawing.Size(70, 21);
            this.ddlMonday.TabIndex = 10;
            // 
            // lblTuesday
            // 
            this.lblTuesday.AutoSize = true;
            this.lblTuesday.Location = new System.Drawing.Point(290, 313);
            this.lblTuesday.Name = "lblTuesday";
            this.lblTuesday.Text = "Tuesday";
            // 
            // ddlTuesday
            // 
            this.ddlTuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTuesday.Location = new System.Drawing.Point(400, 310);
            this.ddlTuesday.Name = "ddlTuesday";
            this.ddlTuesday.Size = new System.Drawing.Size(70, 21);
            this.ddlTuesday.TabIndex = 11;
            // 
            // lblWednesday
            // 
            this.lblWednesday.AutoSize = true;
            this.lblWednesday.Location = new System.Drawing.Point(290, 340);
            this.lblWednesday.Name = "lblWednesday";
            this.lblWednesday.Text = "Wednesday";
            // 
            // ddlWednesday
            // 
            this.ddlWednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlWednesday.Location = new System.Drawing.Point(400, 337);
            this.ddlWednesday.Name = "ddlWednesday";
            this.ddlWednesday.Size = new System.Drawing.Size(70, 21);
            this.ddlWednesday.TabIndex = 12;
            // 
            // lblThursday
            // 
            this.lblThursday.AutoSize = true;
            this.lblThursday.Location = new System.Drawing.Point(290, 367);
            this.lblThursday.Name = "lblThursday";
            this.lblThursday.Text = "Thursday";
            // 
            // ddlThursday
            // 
            this.ddlThursday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlThursday.Location = new System.Drawing.Point(400, 364);
            this.ddlThursday.Name = "ddlThursday";
            this.ddlThursday.Size = new System.Drawing.Size(70, 21);
            this.ddlThursday.TabIndex = 13;
            // 
            // lblFriday
            // 
            this.lblFriday.AutoSize = true;
            this.lblFriday.Location = new System.Drawing.Point(290, 394);
            this.lblFriday.Name = "lblFriday";
            this.lblFriday.Text = "Friday";
            // 
            // ddlFriday
            // 
            this.ddlFriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlFriday.Location = new System.Drawing.Point(400, 391);
            this.ddlFriday.Name = "ddlFriday";
            this.ddlFriday.Size = new System.Drawing.Size(70, 21);
            this.ddlFriday.TabIndex = 14;
            // 
            // lblSaturday
            // 
            this.lblSaturday.AutoSize = true;
            this.lblSaturday.Location = new System.Drawing.Point(290, 421);
            this.lblSaturday.Name = "lblSaturday";
            this.lblSaturday.Text = "Saturday";
            // 
            // ddlSaturday
            // 
            this.ddlSaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSaturday.Location = new System.Drawing.Point(400, 418);
            this.ddlSaturday.Name = "ddlSaturday";
            this.ddlSaturday.Size = new System.Drawing.Size(70, 21);
            this.ddlSaturday.TabIndex = 15;
            // 
            // btnSaveRate
            // 
            this.btnSaveRate.Location = new System.Drawing.Point(12, 415);
            this.btnSaveRate.Name = "btnSaveRate";
            this.btnSaveRate.Size = new System.Drawing.Size(85, 23);
            this.btnSaveRate.TabIndex = 16;
            this.btnSaveRate.Text = "&Save Rate";
            this.btnSaveRate.UseVisualStyleBackColor = true;
            this.btnSaveRate.Click += new System.EventHandler(this.btnSaveRate_Click);
            // 
            // btnRemoveRate
            // 
            this.btnRemoveRate.Location = new System.Drawing.Point(105, 415);
            this.btnRemoveRate.Name = "btnRemoveRate";
            this.btnRemoveRate.Size = new System.Drawing.Size(85, 23);
            this.btnRemoveRate.TabIndex = 17;
            this.btnRemoveRate.Text = "&Remove Rate";
            this.btnRemoveRate.UseVisualStyleBackColor = true;
            this.btnRemoveRate.Click += new System.EventHandler(this.btnRemoveRate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(400, 450);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmJobRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(490, 485);
            this.Controls.Add(this.lblJob);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.lblScheme);
            this.Controls.Add(this.radStandard);
            this.Controls.Add(this.radCustom);
            this.Controls.Add(this.lblUtility);
            this.Controls.Add(this.ddlUtility);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.ddlSchedule);
            this.Controls.Add(this.btnUseSchedule);
            this.Controls.Add(this.lblRates);
            this.Controls.Add(this.lstRates);
            this.Controls.Add(this.lblConsumption);
            this.Controls.Add(this.txtConsumption);
            this.Controls.Add(this.lblDemand);
            this.Controls.Add(this.txtDemand);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.lblSunday);
            this.Controls.Add(this.ddlSunday);
            this.Controls.Add(this.lblMonday);
            this.Controls.Add(this.ddlMonday);
            this.Controls.Add(this.lblTuesday);
            this.Controls.Add(this.ddlTuesday);
            this.Controls.Add(this.lblWednesday);
            this.Controls.Add(this.ddlWednesday);
            this.Controls.Add(this.lblThursday);
            this.Controls.Add(this.ddlThursday);
            this.Controls.Add(this.lblFriday);
            this.Controls.Add(this.ddlFriday);
            this.Controls.Add(this.lblSaturday);
            this.Controls.Add(this.ddlSaturday);
            this.Controls.Add(this.btnSaveRate);
            this.Controls.Add(this.btnRemoveRate);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmJobRates";
            this.Text = "Job Rates";
            this.Load += new System.EventHandler(this.frmJobRates_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
