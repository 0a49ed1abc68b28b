/*
 * A contact and help window in which each button or link builds a file path or address and hands
 * it to Program.Open, which on Unix routes it through xdg-open instead of the plain shell start.
 * The PDF buttons look for files in a PDF folder beside the running executable, and the password
 * link adds a page name to a base address read from Upload.gtRegistrationURLcfg. Load centres the
 * form, and Dispose releases the components container before the base form cleans up.
 */
using System;
using System.Windows.Forms;

namespace DL6
{
    public partial class frmContact : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmContact()
        {
            InitializeComponent();
            // One ToolTip holds the hints for all seven controls; it must come after
            // InitializeComponent, because the button and link fields are null until that call
            // creates them.
            ToolTip ttip = new ToolTip();
            ttip.SetToolTip(btnBrochure, "Open the brochure");
            ttip.SetToolTip(btnClose, "Exit this window");
            ttip.SetToolTip(btnField, "Open the Field Monitoring Form");
            ttip.SetToolTip(btnInstall, "Open the Installation Guidelines.");
            ttip.SetToolTip(btnManual, "Open the Data Logger Software Suite Instructions");
            ttip.SetToolTip(lnkEmail, "Open an email window");
            ttip.SetToolTip(lnkPwd, "Open a window to reset your password.");
        }

        /// <summary>
        /// Centres the form in the primary screen's working area with integer division: a 1920 wide
        /// area and a 784 wide form give (1920 - 784) / 2 = 568 for Left.
        /// </summary>
        private void frmContact_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            int formX = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            int formY = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = formX;
            this.Top = formY;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lnkPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The base address is joined with no separator, so it has to end with one for the page
            // name to form a valid address.
            string fullLink = DL6.Upload.Upload.gtRegistrationURLcfg + "PwdReset.aspx";

            // Launch the URL
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(fullLink);
            // With shell execution the address opens in the default handler rather than being run
            // as a program.
            psi.UseShellExecute = true;
            psi.Verb = "open";
            Program.Open(psi);
        }

        private void btnField_Click(object sender, EventArgs e)
        {
            string path = Application.ExecutablePath;
            // GetDirectoryName strips the executable's file name. The forward slash works as a
            // separator on both Windows and Unix, and Program.Open quotes the path on Unix so the
            // spaces survive.
            path = System.IO.Path.GetDirectoryName(path) + "/PDF/Data Logger Field Monitoring Form.pdf";
            Program.Open(new System.Diagnostics.ProcessStartInfo(path));
        }

        private void btnBrochure_Click(object sender, EventArgs e)
        {
            string path = Application.ExecutablePath;
            path = System.IO.Path.GetDirectoryName(path) + "/PDF/Data Logger.pdf";
            Program.Open(new System.Diagnostics.ProcessStartInfo(path));
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            string path = Application.ExecutablePath;
            path = System.IO.Path.GetDirectoryName(path) + "/PDF/LQDM-6 Installation Guilde Lines.pdf";
            Program.Open(new System.Diagnostics.ProcessStartInfo(path));
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            string path = Application.ExecutablePath;
            path = System.IO.Path.GetDirectoryName(path) + "/PDF/LQDM-6 Data Logger Software Suite Instructions.pdf";
            Program.Open(new System.Diagnostics.ProcessStartInfo(path));
        }
        
        private void lnkEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string link = "mailto:support@datalogger.example?subject=SyraVik Data Logger Software Suite";
            Program.Open(new System.Diagnostics.ProcessStartInfo(link));
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true, meaning a call through
            // Dispose() rather than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and places every control and subscribes the click and link handlers; the
        /// handlers above run only because of these subscriptions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContact));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblShip = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lnkPwd = new System.Windows.Forms.LinkLabel();
            this.btnField = new System.Windows.Forms.Button();
            this.btnBrochure = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnManual = new System.Windows.Forms.Button();
            this.lnkEmail = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(337, 326);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitle.Location = new System.Drawing.Point(64, 26);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(623, 37);
            this.lblTitle.TabIndex = 82;
            this.lblTitle.Text = "SyraVik Data Logger Software Suite";
            // 
            // lblShip
            // 
            this.lblShip.AutoSize = true;
            this.lblShip.Location = new System.Drawing.Point(53, 104);
            this.lblShip.Name = "lblShip";
            this.lblShip.Size = new System.Drawing.Size(307, 13);
            this.lblShip.TabIndex = 83;
            this.lblShip.Text = "Shipping Address: 100 Example Street • Sampletown, ST 00000 ";
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(53, 128);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(199, 13);
            this.lblPhone.TabIndex = 84;
            this.lblPhone.Text = "phone: 555.010.0100 • 1.800.555.0100 ";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(53, 152);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(152, 13);
            this.lblEmail.TabIndex = 85;
            this.lblEmail.Text = "email: support@datalogger.example";
            // 
            // lnkPwd
            // 
            this.lnkPwd.AutoSize = true;
            this.lnkPwd.Location = new System.Drawing.Point(53, 182);
            this.lnkPwd.Name = "lnkPwd";
            this.lnkPwd.Size = new System.Drawing.Size(118, 13);
            this.lnkPwd.TabIndex = 86;
            this.lnkPwd.TabStop = true;
            this.lnkPwd.Text = "Change Your Password";
            this.lnkPwd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPwd_LinkClicked);
            // 
            // btnField
            // 
            this.btnField.Location = new System.Drawing.Point(445, 99);
            this.btnField.Name = "btnField";
            this.btnField.Size = new System.Drawing.Size(190, 23);
            this.btnField.TabIndex = 87;
            this.btnField.Text = "Field Monitoring Forms";
            this.btnField.UseVisualStyleBackColor = true;
            this.btnField.Click += new System.EventHandler(this.btnField_Click);
            // 
            // btnBrochure
            // 
            this.btnBrochure.Location = new System.Drawing.Point(445, 142);
            this.btnBrochure.Name = "btnBrochure";
            this.btnBrochure.Size = new System.Drawing.Size(190, 23);
            this.btnBrochure.TabIndex = 88;
            this.btnBrochure.Text = "Data Logger Brochure";
            this.btnBrochure.UseVisualStyleBackColor = true;
            this.btnBrochure.Click += new System.EventHandler(this.btnBrochure_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(445, 182);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(190, 23);
            this.btnInstall.TabIndex = 89;
            this.btnInstall.Text = "Installation Guidelines";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnManual
            // 
            this.btnManual.Location = new System.Drawing.Point(445, 221);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(190, 23);
            this.btnManual.TabIndex = 90;
            this.btnManual.Text = "Software Manual";
            this.btnManual.UseVisualStyleBackColor = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // lnkEmail
            // 
            this.lnkEmail.AutoSize = true;
            this.lnkEmail.Location = new System.Drawing.Point(53, 221);
            this.lnkEmail.Name = "lnkEmail";
            this.lnkEmail.Size = new System.Drawing.Size(48, 13);
            this.lnkEmail.TabIndex = 91;
            this.lnkEmail.TabStop = true;
            this.lnkEmail.Text = "Email Us";
            this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
            // 
            // frmContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 380);
            this.Controls.Add(this.lnkEmail);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnBrochure);
            this.Controls.Add(this.btnField);
            this.Controls.Add(this.lnkPwd);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.lblShip);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmContact";
            this.Text = "SyraVik Data Logger Software Suite";
            this.Load += new System.EventHandler(this.frmContact_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblShip;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.LinkLabel lnkPwd;
        private System.Windows.Forms.Button btnField;
        private System.Windows.Forms.Button btnBrochure;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.LinkLabel lnkEmail;
    }
}
