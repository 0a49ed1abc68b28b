/*
 * Lists the signed-in contractor's jobs and opens every other window from them. RefreshJobList
 * reloads the jobs in the order picked in ddlSort and runs whenever the sort changes and whenever
 * this window is activated, so changes made in other windows appear when the user returns. The
 * jobs list stays in step with lstJobs, and JobSelected enables only the buttons that need a
 * selected job. Each button opens its window without blocking, passing either the selected job's
 * ID or this form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DB.Client;
using DL6.DBObj;
using DL6.DataStruct;
using DL6.Err;

namespace DL6
{
    /// <summary>
    /// The contractor's job list and the way to every other window.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// The GetAll sort for each entry of ddlSort: installed, project, company, removed.
        /// </summary>
        private static readonly int[] sorts = { 3, 1, 2, 4 };
        private JobConnection jobDB = new JobConnection();
        /// <summary>
        /// Entry i matches lstJobs entry i; btnNewForCompany_Click indexes it by the list box
        /// position.
        /// </summary>
        private List<Job> jobs = new List<Job>();

        public frmMain()
        {
            InitializeComponent();
            // Reads Upload.Upload.tyContractor, so it must already be set when this form is built.
            lblWelcome.Text = "Welcome " + Upload.Upload.tyContractor.FirstName + " " + Upload.Upload.tyContractor.LastName
                + ", " + Upload.Upload.tyContractor.Company;
            // Setting the index raises ddlSort_SelectedIndexChanged, so the list is first loaded
            // here, sorted by date installed (sort 3).
            ddlSort.SelectedIndex = 0;
            ToolTip tips = new ToolTip();
            tips.SetToolTip(lstJobs, "Your jobs.  Select one to work on it.");
            tips.SetToolTip(ddlSort, "The order of the job list.");
            tips.SetToolTip(btnNewJob, "Create a new job.");
            tips.SetToolTip(btnNewForCompany, "Create a new job for the selected job's company.");
            tips.SetToolTip(btnJob, "Edit the selected job.");
            tips.SetToolTip(btnLoggers, "The selected job's loggers: download, edit, add and delete.");
            tips.SetToolTip(btnRates, "The selected job's utility rates.");
            tips.SetToolTip(btnReports, "Check, upload and print jobs; open your online reports.");
            tips.SetToolTip(btnTools, "Custom area types, building types and utility rates; logger utilities.");
            tips.SetToolTip(btnImport, "Import the jobs of an older database.");
            tips.SetToolTip(btnContact, "Contact details, documents and password reset.");
            tips.SetToolTip(btnClose, "Exit the program.");
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Reloads the list in the chosen order and keeps the selected job selected.
        /// </summary>
        public void RefreshJobList()
        {
            try
            {
                // The job ID is saved before Clear so the same job can be selected again after the
                // reload, even if its position changes.
                int selected = SelectCombo.SelectedValue(lstJobs);
                lstJobs.Items.Clear();
                // The list index selects the GetProjectList sort, for example "Company" at index 2
                // gives sorts[2] = 2; a null result becomes an empty list.
                jobs = jobDB.GetProjectList(1, sorts[ddlSort.SelectedIndex]) ?? new List<Job>();
                foreach (Job job in jobs)
                    lstJobs.Items.Add(new ListItem(job.JobID, job.JobListing));
                SelectCombo.SelectValue(lstJobs, selected);
                JobSelected();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void JobSelected()
        {
            // New Job, Reports, Tools, Import, Contact and Exit do not need a job, so only these
            // four buttons depend on a selection.
            bool sel = lstJobs.SelectedIndex >= 0;
            btnJob.Enabled = sel;
            btnNewForCompany.Enabled = sel;
            btnLoggers.Enabled = sel;
            btnRates.Enabled = sel;
        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
            // Runs each time the window regains focus, including its first display.
            RefreshJobList();
        }

        private void ddlSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshJobList();
        }

        private void lstJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            JobSelected();
        }

        private void btnNewJob_Click(object sender, EventArgs e)
        {
            new frmJob(this, 0).Show();
        }

        private void btnNewForCompany_Click(object sender, EventArgs e)
        {
            // The argument order picks frmJob's constructor: the form first with the selected
            // job's company ID here, the job ID first in btnJob_Click.
            new frmJob(this, jobs[lstJobs.SelectedIndex].CompanyID).Show();
        }

        private void btnJob_Click(object sender, EventArgs e)
        {
            // The check is needed because a double-click on lstJobs also calls this handler, even
            // when nothing is selected.
            if (lstJobs.SelectedIndex >= 0)
                new frmJob(SelectCombo.SelectedValue(lstJobs), this).Show();
        }

        private void btnLoggers_Click(object sender, EventArgs e)
        {
            // The button is enabled only when a job is selected, so the list's selected value is
            // that job's ID.
            new frmLogger(SelectCombo.SelectedValue(lstJobs)).Show();
        }

        private void btnRates_Click(object sender, EventArgs e)
        {
            new frmJobRates(SelectCombo.SelectedValue(lstJobs)).Show();
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            new frmGeneration(this).Show();
        }

        private void btnTools_Click(object sender, EventArgs e)
        {
            new frmTools().Show();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            new frmImport(this).Show();
        }

        private void btnContact_Click(object sender, EventArgs e)
        {
            new frmContact().Show();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
