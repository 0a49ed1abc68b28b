/*
 * The dialog shows the current name of the company passed in, takes a replacement from txtNewName
 * and hands both to JobConnection.UpdateCompanyName. Only a Success result makes it ask the frmJob
 * that opened it to redisplay and then close. A duplicate name or any other result leaves the
 * dialog open with a message, so the user can edit and try again.
 */
using System;
using System.Windows.Forms;

using DL6.Err;
using DB.Client;
using DL6.DBObj;

namespace DL6
{
    /// <summary>
    /// Dialog that renames a company through JobConnection and refreshes the owning frmJob after
    /// a successful update.
    /// </summary>
    public partial class frmCorrectCompany : Form
    {
        /// <summary>
        /// Holds the companyId given to the constructor, and is used for both the name lookup and
        /// the update.
        /// </summary>
        private int c;
        private JobConnection job;
        private frmJob jobWin;

        public frmCorrectCompany(int companyId, frmJob f)
        {
            // Failures here are logged and not rethrown, so the form can still be shown. If
            // GetCompanyName throws, lblOldName keeps its designer text "name".
            try
            {
                InitializeComponent();
                job = new JobConnection();
                c = companyId;
                jobWin = f;
                lblOldName.Text = job.GetCompanyName(c);

                ToolTip t = new ToolTip();
                t.SetToolTip(this.txtNewName, "Fill in the new company name.");
                t.SetToolTip(this.btnSave, "Save and close window.");
                t.SetToolTip(this.btnClose, "Close without saving.");
            }
            catch (Exception err)
            {
                ErrorLog.LogErr(err);
            }
        }

        /// <summary>
        /// Centres on the primary working area. For example, an area 1920 wide and a form 316 wide
        /// give Left = (1920 - 316) / 2 = 802.
        /// </summary>
        private void frmCorrectCompany_Load(object o, EventArgs e)
        {
            //move the form to the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an exactly empty string is rejected; a name of spaces goes on to the
                // update.
                if (txtNewName.Text == "")
                    MessageBox.Show("Must give name.");
                else
                {
                    switch (job.UpdateCompanyName(c, txtNewName.Text))
                    {
                        case QueryResults.Success:
                            // The job window is refreshed before closing, so it shows the new name
                            // as soon as this dialog goes away.
                            jobWin.ShowJobData();
                            this.Close();
                            break;
                        case QueryResults.AlreadyExists:
                            MessageBox.Show("Duplicate name.");
                            break;
                        default:
                            MessageBox.Show("Error updating");
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                // A thrown error is only logged; the dialog stays open and shows no message.
                ErrorLog.LogErr(err);
            }
        }
    }
}
