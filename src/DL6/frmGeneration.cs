/*
 * The window lists jobs, filtered by three radio buttons, and enables the job actions only while a
 * job is selected. Each action reads the chosen job through JobId, which takes the value of the
 * selected list item at the moment of the click. Check fills lstProblems with JobError items from
 * ValidJobForUpload, and double-clicking one opens the job, rates or logger window that the item
 * names. Upload passes this form to frmUpload, and the public LoadJobs keeps the current selection
 * across reloads.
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
    /// The jobs to report on: check a job, upload it, print its audit summary, open the online
    /// reports.
    /// </summary>
    public partial class frmGeneration : Form
    {
        /// <summary>
        /// Passed on to frmJob when a problem opens the job window.
        /// </summary>
        private frmMain main;
        /// <summary>
        /// One connection serves the job list, the upload check and the logger check for as long as
        /// this window lives.
        /// </summary>
        private JobConnection jobDB = new JobConnection();

        public frmGeneration(frmMain m)
        {
            InitializeComponent();
            main = m;
            // Runs after InitializeComponent because it reads the radio buttons and lstJobs. The
            // designer checks radNotSent, so the first list is type 0.
            LoadJobs();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(radNotSent, "Jobs not yet sent to the server.");
            tips.SetToolTip(radChanged, "Jobs changed since they were sent.");
            tips.SetToolTip(radAll, "All jobs.");
            tips.SetToolTip(btnCheck, "List what keeps the selected job from being uploaded.");
            tips.SetToolTip(lstProblems, "Double-click a problem to open the window that mends it.");
            tips.SetToolTip(btnUpload, "Send the selected job to the server for its report.");
            tips.SetToolTip(btnPrint, "Print the selected job's audit summary.");
            tips.SetToolTip(chkSummary, "Print the logger summary pages too.");
            tips.SetToolTip(btnReports, "Open your reports on the web.");
            tips.SetToolTip(btnClose, "Exit this window.");
        }

        private void frmGeneration_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Reloads the list: GetProjectList type 0 is the unsent jobs, 3 the changed ones, 1 all.
        /// </summary>
        public void LoadJobs()
        {
            try
            {
                int selected = SelectCombo.SelectedValue(lstJobs);
                lstJobs.Items.Clear();
                // The radio buttons map to a type as follows: radNotSent gives 0, radChanged gives
                // 3, and otherwise (radAll) 1.
                List<Job> jobs = jobDB.GetProjectList(radNotSent.Checked ? 0 : radChanged.Checked ? 3 : 1, 0);
                // A null result leaves the list empty, so the job buttons end up disabled.
                if (jobs != null)
                    foreach (Job job in jobs)
                        lstJobs.Items.Add(new ListItem(job.JobID, job.JobListing));
                SelectCombo.SelectValue(lstJobs, selected);
                // Brings the buttons and lstProblems into line with whatever selection the reload
                // left.
                JobSelected();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private int JobId
        {
            get { return SelectCombo.SelectedValue(lstJobs); }
        }

        private void JobSelected()
        {
            lstProblems.Items.Clear();
            // Clearing the problems on every selection change keeps them from describing another
            // job. The three job buttons share one flag, while Reports and Close stay enabled.
            btnCheck.Enabled = btnUpload.Enabled = btnPrint.Enabled = lstJobs.SelectedIndex >= 0;
        }

        private void lstJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            JobSelected();
        }

        private void radList_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button losing its check and on the one gaining it; the
            // test makes the list reload once per switch.
            if (((RadioButton)sender).Checked) LoadJobs();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            List<JobError> problems = jobDB.ValidJobForUpload(JobId);
            lstProblems.Items.Clear();
            foreach (JobError p in problems)
                lstProblems.Items.Add(p);
            // This plain string is not a JobError, so double-clicking it does nothing.
            if (problems.Count == 0)
                lstProblems.Items.Add("The job is ready to upload.");
        }

        /// <summary>
        /// Opens the window that mends the chosen problem.
        /// </summary>
        private void lstProblems_DoubleClick(object sender, EventArgs e)
        {
            // The as-cast gives null for the ready message or for no selection, so the handler
            // returns.
            JobError p = lstProblems.SelectedItem as JobError;
            if (p == null) return;
            // A JobError whose Window is none of these three values opens nothing.
            if (p.Window == ErrorWin.JobWin)
                new frmJob(JobId, main).Show();
            else if (p.Window == ErrorWin.RateWin)
                new frmJobRates(JobId).Show();
            else if (p.Window == ErrorWin.LogWin)
            {
                frmLogger log = new frmLogger(JobId);
                // RefreshData is given the problem's Serial before Show, so the logger window
                // opens on that logger.
                log.RefreshData(p.Serial);
                log.Show();
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // A false result stops the upload with a message, and no upload window opens.
            if (jobDB.JobLoggers(JobId))
                new frmUpload(JobId, this).Show();
            else
                MessageBox.Show("A job needs at least one logger and a utility rate before it can be uploaded.");
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // A Printing object is built from the summary checkbox and the job id, and it is not
            // kept.
            new Printing(chkSummary.Checked, JobId);
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            try
            {
                Upload.Upload.OpenReportsWin();
            }
            catch (Exception ex)
            {
                // A failure to open the reports is only logged; the user sees no message.
                ErrorLog.LogErr(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
