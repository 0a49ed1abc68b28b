namespace DL6
{
    partial class frmCorrectCompany
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblOldCompany;
        private System.Windows.Forms.Label lblOldName;
        private System.Windows.Forms.Label lblNewCompany;
        private System.Windows.Forms.TextBox txtNewName;
        private System.Windows.Forms.Button btnSave;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCorrectCompany));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblOldCompany = new System.Windows.Forms.Label();
            this.lblOldName = new System.Windows.Forms.Label();
            this.lblNewCompany = new System.Windows.Forms.Label();
            this.txtNewName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(170, 111);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblOldCompany
            // 
            this.lblOldCompany.AutoSize = true;
            this.lblOldCompany.Location = new System.Drawing.Point(32, 28);
            this.lblOldCompany.Name = "lblOldCompany";
            this.lblOldCompany.Text = "Old Company Name";
            // 
            // lblOldName
            // 
            this.lblOldName.AutoSize = true;
            this.lblOldName.Location = new System.Drawing.Point(152, 28);
            this.lblOldName.Name = "lblOldName";
            this.lblOldName.Text = "name";
            // 
            // lblNewCompany
            // 
            this.lblNewCompany.AutoSize = true;
            this.lblNewCompany.Location = new System.Drawing.Point(32, 62);
            this.lblNewCompany.Name = "lblNewCompany";
            this.lblNewCompany.Text = "New Company Name";
            // 
            // txtNewName
            // 
            this.txtNewName.Location = new System.Drawing.Point(155, 62);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(120, 20);
            this.txtNewName.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(65, 111);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(50, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmCorrectCompany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(300, 164);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.lblNewCompany);
            this.Controls.Add(this.lblOldName);
            this.Controls.Add(this.lblOldCompany);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCorrectCompany";
            this.Text = "Correct Company Name";
            this.Load += new System.EventHandler(this.frmCorrectCompany_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
