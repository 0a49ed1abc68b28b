/*
 * Signs a contractor in and opens the job list. The constructor loads the upload settings, shows
 * the version and sets the tooltips. The login button sends user~password to the server and checks
 * the tilde-separated reply. Each failed or unreachable attempt raises the shared login counter.
 * On success it fills Upload.tyContractor, hides this form and shows frmMain, and closing frmMain
 * then closes this form.
 */
using System;
using System.Net;
using System.Web;
using System.Windows.Forms;

using DL6.Err;
using DL6.Upload;

namespace DL6
{
    /// <summary>
    /// The start: reads the configuration, signs the contractor in at the server and opens the
    /// job list. Closing the job list ends the program.
    /// </summary>
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
            Upload.Upload.ReadUploadConfig();
            lblVersion.Text = "Version " + Upload.Upload.gtVersion;
            ToolTip tips = new ToolTip();
            tips.SetToolTip(txtUser, "Your user name.");
            tips.SetToolTip(txtPassword, "Your password.");
            tips.SetToolTip(btnLogin, "Sign in and open your jobs.");
            tips.SetToolTip(btnClose, "Exit the program.");
        }

        private void frmSplash_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // Centres on the primary screen's working area; e.g. a 1920-pixel-wide area and a
            // 400-pixel form give Left = 760.
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The reply is OK~key~first~last~company~email, or NG~reason.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Missing input stops here without a request and without raising the attempt counter.
            if (txtUser.Text == "" || txtPassword.Text == "")
            {
                lblMessage.Text = "Enter your user name and password.";
                return;
            }
            string[] reply;
            try
            {
                // User and password are joined by ~ and URL-encoded together as the single data
                // value.
                reply = SubmitURL.send(Upload.Upload.gtURLToASPPages + "DLServerParse.asp?command=11&data="
                    + HttpUtility.UrlEncode(txtUser.Text + "~" + txtPassword.Text)).Split('~');
            }
            catch (WebException ex)
            {
                ErrorLog.LogErr(ex);
                Upload.Upload.giLoginAttempt++;
                lblMessage.Text = "The server can't be reached.";
                return;
            }
            // Split always yields at least one element, so reply[0] is safe to test before the
            // length; e.g. "NG~bad password" gives two parts and shows "bad password".
            if (reply[0] != "OK" || reply.Length < 6)
            {
                Upload.Upload.giLoginAttempt++;
                lblMessage.Text = reply.Length > 1 ? reply[1] : "Sign-in refused.";
                return;
            }
            typContractor c = Upload.Upload.tyContractor;
            c.Valid = reply[0];
            c.Key = reply[1];
            c.FirstName = reply[2];
            c.LastName = reply[3];
            c.Company = reply[4];
            c.Email = reply[5];
            c.UserName = txtUser.Text;
            lblMessage.Text = "";
            frmMain main = new frmMain();
            main.FormClosed += delegate { Close(); };
            // The form is hidden rather than closed, so it lives until frmMain's FormClosed
            // handler closes it.
            Hide();
            main.Show();
        }
    }
}
