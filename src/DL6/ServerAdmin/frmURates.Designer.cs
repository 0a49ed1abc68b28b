namespace DB.ServerAdmin
{
    partial class frmURates
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.ComboBox ddlCompany;
        private System.Windows.Forms.TextBox txtNewCompany;
        private System.Windows.Forms.Button btnAddCompany;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.ComboBox ddlSchedule;
        private System.Windows.Forms.TextBox txtNewSchedule;
        private System.Windows.Forms.Button btnAddSchedule;
        private System.Windows.Forms.Label lblRates;
        private System.Windows.Forms.ListBox lstRates;
        private System.Windows.Forms.Label lblRateType;
        private System.Windows.Forms.ComboBox ddlRateType;
        private System.Windows.Forms.Label lblConsumption;
        private System.Windows.Forms.TextBox txtConsumption;
        private System.Windows.Forms.Label lblDemand;
        private System.Windows.Forms.TextBox txtDemand;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblSun;
        private System.Windows.Forms.TextBox txtSun;
        private System.Windows.Forms.Label lblMon;
        private System.Windows.Forms.TextBox txtMon;
        private System.Windows.Forms.Label lblTue;
        private System.Windows.Forms.TextBox txtTue;
        private System.Windows.Forms.Label lblWed;
        private System.Windows.Forms.TextBox txtWed;
        private System.Windows.Forms.Label lblThu;
        private System.Windows.Forms.TextBox txtThu;
        private System.Windows.Forms.Label lblFri;
        private System.Windows.Forms.TextBox txtFri;
        private System.Windows.Forms.Label lblSat;
        private System.Windows.Forms.TextBox txtSat;
        private System.Windows.Forms.Button btnAddRate;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmURates));
            this.lblCompany = new System.Windows.Forms.Label();
            this.ddlCompany = new System.Windows.Forms.ComboBox();
            this.txtNewCompany = new System.Windows.Forms.TextBox();
            this.btnAddCompany = new System.Windows.Forms.Button();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.ddlSchedule = new System.Windows.Forms.ComboBox();
            this.txtNewSchedule = new System.Windows.Forms.TextBox();
            this.btnAddSchedule = new System.Windows.Forms.Button();
            this.lblRates = new System.Windows.Forms.Label();
            this.lstRates = new System.Windows.Forms.ListBox();
            this.lblRateType = new System.Windows.Forms.Label();
            this.ddlRateType = new System.Windows.Forms.ComboBox();
            this.lblConsumption = new System.Windows.Forms.Label();
            this.txtConsumption = new System.Windows.Forms.TextBox();
            this.lblDemand = new System.Windows.Forms.Label();
            this.txtDemand = new System.Windows.Forms.TextBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblSun = new System.Windows.Forms.Label();
            this.txtSun = new System.Windows.Forms.TextBox();
            this.lblMon = new System.Windows.Forms.Label();
            this.txtMon = new System.Windows.Forms.TextBox();
            this.lblTue = new System.Windows.Forms.Label();
            this.txtTue = new System.Windows.Forms.TextBox();
            this.lblWed = new System.Windows.Forms.Label();
            this.txtWed = new System.Windows.Forms.TextBox();
            this.lblThu = new System.Windows.Forms.Label();
            this.txtThu = new System.Windows.Forms.TextBox();
            this.lblFri = new System.Windows.Forms.Label();
            this.txtFri = new System.Windows.Forms.TextBox();
            this.lblSat = new System.Windows.Forms.Label();
            this.txtSat = new System.Windows.Forms.TextBox();
            this.btnAddRate = new System.Windows.Forms.Button();
            this.btnSaveRate = new System.Windows.Forms.Button();
            this.btnRemoveRate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(12, 15);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Text = "Company";
            // 
            // ddlCompany
            // 
            this.ddlCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCompany.Location = new System.Drawing.Point(90, 12);
            this.ddlCompany.Name = "ddlCompany";
            this.ddlCompany.Size = new System.Drawing.Size(200, 21);
            this.ddlCompany.TabIndex = 0;
            this.ddlCompany.SelectedIndexChanged += new System.EventHandler(this.ddlCompany_SelectedIndexChanged);
            // 
            // txtNewCompany
            // 
            this.txtNewCompany.Location = new System.Drawing.Point(310, 12);
            this.txtNewCompany.Name = "txtNewCompany";
            this.txtNewCompany.Size = new System.Drawing.Size(140, 20);
            this.txtNewCompany.TabIndex = 1;
            // 
            // btnAddCompany
            // 
            this.btnAddCompany.Location = new System.Drawing.Point(460, 10);
            this.btnAddCompany.Name = "btnAddCompany";
            this.btnAddCompany.Size = new System.Drawing.Size(100, 23);
            this.btnAddCompany.TabIndex = 2;
            this.btnAddCompany.Text = "New &Company";
            this.btnAddCompany.UseVisualStyleBackColor = true;
            this.btnAddCompany.Click += new System.EventHandler(this.btnAddCompany_Click);
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Location = new System.Drawing.Point(12, 45);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Text = "Schedule";
            // 
            // ddlSchedule
            // 
            this.ddlSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSchedule.Location = new System.Drawing.Point(90, 42);
            this.ddlSchedule.Name = "ddlSchedule";
            this.ddlSchedule.Size = new System.Drawing.Size(200, 21);
            this.ddlSchedule.TabIndex = 3;
            this.ddlSchedule.SelectedIndexChanged += new System.EventHandler(this.ddlSchedule_SelectedIndexChanged);
            // 
            // txtNewSchedule
            // 
            this.txtNewSchedule.Location = new System.Drawing.Point(310, 42);
            this.txtNewSchedule.Name = "txtNewSchedule";
            this.txtNewSchedule.Size = new System.Drawing.Size(140, 20);
            this.txtNewSchedule.TabIndex = 4;
            // 
            // btnAddSchedule
            // 
            this.btnAddSchedule.Location = new System.Drawing.Point(460, 40);
            this.btnAddSchedule.Name = "btnAddSchedule";
            this.btnAddSchedule.Size = new System.Drawing.Size(100, 23);
            this.btnAddSchedule.TabIndex = 5;
            this.btnAddSchedule.Text = "New &Schedule";
            this.btnAddSchedule.UseVisualStyleBackColor = true;
            this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
            // 
            // lblRates
            // 
            this.lblRates.AutoSize = true;
            this.lblRates.Location = new System.Drawing.Point(12, 75);
            this.lblRates.Name = "lblRates";
            this.lblRates.Text = "Rates: type, consumption / demand, start Sun to Sat";
            // 
            // lstRates
            // 
            this.lstRates.Location = new System.Drawing.Point(12, 93);
            this.lstRates.Name = "lstRates";
            this.lstRates.Size = new System.Drawing.Size(548, 108);
            this.lstRates.TabIndex = 6;
            this.lstRates.SelectedIndexChanged += new System.EventHandler(this.lstRates_SelectedIndexChanged);
            // 
            // lblRateType
            // 
            this.lblRateType.AutoSize = true;
            this.lblRateType.Location = new System.Drawing.Point(12, 218);
            this.lblRateType.Name = "lblRateType";
            this.lblRateType.Text = "Type";
            // 
            // ddlRateType
            // 
            this.ddlRateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlRateType.Location = new System.Drawing.Point(90, 215);
            this.ddlRateType.Name = "ddlRateType";
            this.ddlRateType.Size = new System.Drawing.Size(100, 21);
            this.ddlRateType.TabIndex = 7;
            // 
            // lblConsumption
            // 
            this.lblConsumption.AutoSize = true;
            this.lblConsumption.Location = new System.Drawing.Point(210, 218);
            this.lblConsumption.Name = "lblConsumption";
            this.lblConsumption.Text = "Consumption";
            // 
            // txtConsumption
            // 
            this.txtConsumption.Location = new System.Drawing.Point(290, 215);
            this.txtConsumption.Name = "txtConsumption";
            this.txtConsumption.Size = new System.Drawing.Size(70, 20);
            this.txtConsumption.TabIndex = 8;
            // 
            // lblDemand
            // 
            this.lblDemand.AutoSize = true;
            this.lblDemand.Location = new System.Drawing.Point(380, 218);
            this.lblDemand.Name = "lblDemand";
            this.lblDemand.Text = "Demand";
            // 
            // txtDemand
            // 
            this.txtDemand.Location = new System.Drawing.Point(440, 215);
            this.txtDemand.Name = "txtDemand";
            this.txtDemand.Size = new System.Drawing.Size(70, 20);
            this.txtDemand.TabIndex = 9;
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(12, 268);
            this.lblStart.Name = "lblStart";
            this.lblStart.Text = "Start time";
            // 
            // lblSun
            // 
            this.lblSun.AutoSize = true;
            this.lblSun.Location = new System.Drawing.Point(90, 247);
            this.lblSun.Name = "lblSun";
            this.lblSun.Text = "Sun";
            // 
            // txtSun
            // 
            this.txtSun.Location = new System.Drawing.Point(90, 265);
            this.txtSun.Name = "txtSun";
            this.txtSun.Size = new System.Drawing.Size(60, 20);
            this.txtSun.TabIndex = 10;
            // 
            // lblMon
            // 
            this.lblMon.AutoSize = true;
            this.lblMon.Location = new System.Drawing.Point(156, 247);
            this.lblMon.Name = "lblMon";
            this.lblMon.Text = "Mon";
            // 
            // txtMon
            // 
            this.txtMon.Location = new System.Drawing.Point(156, 265);
            this.txtMon.Name = "txtMon";
            this.txtMon.Size = new System.Drawing.Size(60, 20);
            this.txtMon.TabIndex = 11;
            // 
            // lblTue
            // 
            this.lblTue.AutoSize = true;
            this.lblTue.Location = new System.Drawing.Point(222, 247);
            this.lblTue.Name = "lblTue";
            this.lblTue.Text = "Tue";
            // 
            // txtTue
            // 
            this.txtTue.Location = new System.Drawing.Point(222, 265);
            this.txtTue.Name = "txtTue";
            this.txtTue.Size = new System.Drawing.Size(60, 20);
            this.txtTue.TabIndex = 12;
            // 
            // lblWed
            // 
            this.lblWed.AutoSize = true;
            this.lblWed.Location = new System.Drawing.Point(288, 247);
            this.lblWed.Name = "lblWed";
            this.lblWed.Text = "Wed";
            // 
            // txtWed
            // 
            this.txtWed.Location = new System.Drawing.Point(288, 265);
            this.txtWed.Name = "txtWed";
            this.txtWed.Size = new System.Drawing.Size(60, 20);
            this.txtWed.TabIndex = 13;
            // 
            // lblThu
            // 
            this.lblThu.AutoSize = true;
            this.lblThu.Location = new System.Drawing.Point(354, 247);
            this.lblThu.Name = "lblThu";
            this.lblThu.Text = "Thu";
            // 
            // txtThu
            // 
            this.txtThu.Location = new System.Drawing.Point(354, 265);
            this.txtThu.Name = "txtThu";
            this.txtThu.Size = new System.Drawing.Size(60, 20);
            this.txtThu.TabIndex = 14;
            // 
            // lblFri
            // 
            this.lblFri.AutoSize = true;
            this.lblFri.Location = new System.Drawing.Point(420, 247);
            this.lblFri.Name = "lblFri";
            this.lblFri.Text = "Fri";
            // 
            // txtFri
            // 
            this.txtFri.Location = new System.Drawing.Point(420, 265);
            this.txtFri.Name = "txtFri";
            this.txtFri.Size = new System.Drawing.Size(60, 20);
            this.txtFri.TabIndex = 15;
            // 
            // lblSat
            // 
            this.lblSat.AutoSize = true;
            this.lblSat.Location = new System.Drawing.Point(486, 247);
            this.lblSat.Name = "lblSat";
            this.lblSat.Text = "Sat";
            // 
            // txtSat
            // 
            this.txtSat.Location = new System.Drawing.Point(486, 265);
            this.txtSat.Name = "txtSat";
            this.txtSat.Size = new System.Drawing.Size(60, 20);
            this.txtSat.TabIndex = 16;
            // 
            // btnAddRate
            // 
            this.btnAddRate.Location = new System.Drawing.Point(90, 305);
            this.btnAddRate.Name = "btnAddRate";
            this.btnAddRate.Size = new System.Drawing.Size(90, 23);
            this.btnAddRate.TabIndex = 17;
            this.btnAddRate.Text = "&Add Rate";
            this.btnAddRate.UseVisualStyleBackColor = true;
            this.btnAddRate.Click += new System.EventHandler(this.btnAddRate_Click);
            // 
            // btnSaveRate
            // 
            this.btnSaveRate.Location = new System.Drawing.Point(186, 305);
            this.btnSaveRate.Name = "btnSaveRate";
            this.btnSaveRate.Size = new System.Drawing.Size(90, 23);
            this.btnSaveRate.TabIndex = 18;
            this.btnSaveRate.Text = "Sa&ve Rate";
            this.btnSaveRate.UseVisualStyleBackColor = true;
            this.btnSaveRate.Click += new System.EventHandler(this.btnSaveRate_Click);
            // 
            // btnRemoveRate
            // 
            this.btnRemoveRate.Location = new System.Drawing.Point(282, 305);
            this.btnRemoveRate.Name = "btnRemoveRate";
            this.btnRemoveRate.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveRate.TabIndex = 19;
            this.btnRemoveRate.Text = "&Remove Rate";
            this.btnRemoveRate.UseVisualStyleBackColor = true;
            this.btnRemoveRate.Click += new System.EventHandler(this.btnRemoveRate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(470, 305);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "C&lose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmURates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(572, 340);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.ddlCompany);
            this.Controls.Add(this.txtNewCompany);
            this.Controls.Add(this.btnAddCompany);
            this.Controls.Add(this.lblSchedule);
            this.Controls.Add(this.ddlSchedule);
            this.Controls.Add(this.txtNewSchedule);
            this.Controls.Add(this.btnAddSchedule);
            this.Controls.Add(this.lblRates);
            this.Controls.Add(this.lstRates);
            this.Controls.Add(this.lblRateType);
            this.Controls.Add(this.ddlRateType);
            this.Controls.Add(this.lblConsumption);
            this.Controls.Add(this.txtConsumption);
            this.Controls.Add(this.lblDemand);
            this.Controls.Add(this.txtDemand);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.lblSun);
            this.Controls.Add(this.txtSun);
            this.Controls.Add(this.lblMon);
            this.Controls.Add(this.txtMon);
            this.Controls.Add(this.lblTue);
            this.Controls.Add(this.txtTue);
            this.Controls.Add(this.lblWed);
            this.Controls.Add(this.txtWed);
            this.Controls.Add(this.lblThu);
            this.Controls.Add(this.txtThu);
            this.Controls.Add(this.lblFri);
            this.Controls.Add(this.txtFri);
            this.Controls.Add(this.lblSat);
            this.Controls.Add(this.txtSat);
            this.Controls.Add(this.btnAddRate);
            this.Controls.Add(this.btnSaveRate);
            this.Controls.Add(this.btnRemoveRate);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmURates";
            this.Text = "Utility Rates";
            this.Load += new System.EventHandler(this.frmURates_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
