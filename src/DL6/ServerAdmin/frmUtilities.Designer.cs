namespace DB.ServerAdmin
{
    partial class frmUtilities
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.ListBox lstLoggers;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSetTime;
        private System.Windows.Forms.Button btnErase;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUtilities));
            this.lblCount = new System.Windows.Forms.Label();
            this.lstLoggers = new System.Windows.Forms.ListBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSetTime = new System.Windows.Forms.Button();
            this.btnErase = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 12);
            this.lblCount.Name = "lblCount";
            // 
            // lstLoggers
            // 
            this.lstLoggers.Location = new System.Drawing.Point(12, 35);
            this.lstLoggers.Name = "lstLoggers";
            this.lstLoggers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstLoggers.Size = new System.Drawing.Size(600, 160);
            this.lstLoggers.TabIndex = 1;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(12, 205);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 25);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSetTime
            // 
            this.btnSetTime.Location = new System.Drawing.Point(118, 205);
            this.btnSetTime.Name = "btnSetTime";
            this.btnSetTime.Size = new System.Drawing.Size(100, 25);
            this.btnSetTime.TabIndex = 4;
            this.btnSetTime.Text = "Set &Time/Date";
            this.btnSetTime.UseVisualStyleBackColor = true;
            this.btnSetTime.Click += new System.EventHandler(this.btnSetTime_Click);
            // 
            // btnErase
            // 
            this.btnErase.Location = new System.Drawing.Point(224, 205);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(100, 25);
            this.btnErase.TabIndex = 5;
            this.btnErase.Text = "&Erase";
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(512, 205);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmUtilities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 242);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lstLoggers);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnSetTime);
            this.Controls.Add(this.btnErase);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUtilities";
            this.Text = "Logger Utilities";
            this.Load += new System.EventHandler(this.frmUtilities_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
