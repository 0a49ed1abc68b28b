namespace DL6
{
    partial class frmTools
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTools));
            this.btnURates = new System.Windows.Forms.Button();
            this.btnArea = new System.Windows.Forms.Button();
            this.btnBuilding = new System.Windows.Forms.Button();
            this.btnTime = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnURates
            // 
            this.btnURates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnURates.Location = new System.Drawing.Point(54, 118);
            this.btnURates.Name = "btnURates";
            this.btnURates.Size = new System.Drawing.Size(184, 31);
            this.btnURates.TabIndex = 20;
            this.btnURates.Text = "&Utility Rates";
            this.btnURates.UseVisualStyleBackColor = true;
            this.btnURates.Click += new System.EventHandler(this.btnURates_Click);
            // 
            // btnArea
            // 
            this.btnArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnArea.Location = new System.Drawing.Point(471, 38);
            this.btnArea.Name = "btnArea";
            this.btnArea.Size = new System.Drawing.Size(184, 31);
            this.btnArea.TabIndex = 24;
            this.btnArea.Text = "Modify &Area Types";
            this.btnArea.UseVisualStyleBackColor = true;
            this.btnArea.Click += new System.EventHandler(this.btnArea_Click);
            // 
            // btnBuilding
            // 
            this.btnBuilding.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuilding.Location = new System.Drawing.Point(262, 38);
            this.btnBuilding.Name = "btnBuilding";
            this.btnBuilding.Size = new System.Drawing.Size(184, 31);
            this.btnBuilding.TabIndex = 23;
            this.btnBuilding.Text = "Modify &Building Types";
            this.btnBuilding.UseVisualStyleBackColor = true;
            this.btnBuilding.Click += new System.EventHandler(this.btnBuilding_Click);
            // 
            // btnTime
            // 
            this.btnTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTime.Location = new System.Drawing.Point(54, 38);
            this.btnTime.Name = "btnTime";
            this.btnTime.Size = new System.Drawing.Size(184, 31);
            this.btnTime.TabIndex = 25;
            this.btnTime.Text = "&Erase and Set Time/Date";
            this.btnTime.UseVisualStyleBackColor = true;
            this.btnTime.Click += new System.EventHandler(this.btnTime_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(471, 195);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(184, 31);
            this.btnClose.TabIndex = 26;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(725, 266);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTime);
            this.Controls.Add(this.btnArea);
            this.Controls.Add(this.btnBuilding);
            this.Controls.Add(this.btnURates);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTools";
            this.Text = "Data Logger Tools";
            this.Load += new System.EventHandler(this.frmTools_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnURates;
        private System.Windows.Forms.Button btnArea;
        private System.Windows.Forms.Button btnBuilding;
        private System.Windows.Forms.Button btnTime;
        private System.Windows.Forms.Button btnClose;
    }
}
