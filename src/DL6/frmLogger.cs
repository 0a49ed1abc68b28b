/*
 * Shows one job's loggers and lets the user edit, add or delete them, delete their readings, set
 * one delay for the whole job and reset the job's dates to its readings. The constructor fills the
 * fixed lists and then calls RefreshData, which rebuilds lstLoggers from loggerDB, one entry per
 * logger in the order of the loggers list. Picking an entry calls LoggerSelected, which copies
 * that logger into the settings fields. Save and Add first check the fields with ValidData. Every
 * change ends with RefreshData and the affected serial, so the same logger is selected again after
 * the reload.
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
    /// A job's loggers: their settings, downloading from attached loggers, adding one by serial,
    /// deleting loggers or their readings, one delay for all, and resetting the job's dates.
    /// </summary>
    public partial class frmLogger : Form
    {
        private int jobid;
        private JobConnection jobDB = new JobConnection();
        private LoggerConnection loggerDB = new LoggerConnection();
        /// <summary>
        /// Kept in step with lstLoggers: entry i of the list box is loggers[i], because RefreshData
        /// adds one entry per logger in list order; Selected depends on this.
        /// </summary>
        private List<DataLogger> loggers = new List<DataLogger>();

        public frmLogger(int jobId)
        {
            InitializeComponent();
            try
            {
                jobid = jobId;
                lblJob.Text = jobDB.GetJobInfo(jobid).JobListing;
                // Sends loggerDB's PromptUser event to MessageBox.Show, so any prompt it raises
                // appears as a message box.
                loggerDB.PromptUser += new LoggerConnection.PromptUserDelegate(MessageBox.Show);
                foreach (AreaType a in new ObjectDB().GetAreaTypes())
                    ddlArea.Items.Add(new ListItem(a.ID, a.Name));
                foreach (int d in new int[] { 2, 5, 10, 20 })
                    ddlDelay.Items.Add(d);
                // The delay box starts at 10; Save, Add and Delay All all read it with int.Parse.
                ddlDelay.Text = "10";
                // Fills the list before the tooltips are set; the LoggerSelected call at its end
                // sets the per-logger buttons to match whether anything is selected.
                RefreshData("");

                ToolTip tips = new ToolTip();
                tips.SetToolTip(lstLoggers, "The job's loggers with the dates of their readings.");
                tips.SetToolTip(btnDownload, "Download attached loggers into this job.");
                tips.SetToolTip(btnSave, "Save the selected logger's settings.");
                tips.SetToolTip(btnAdd, "Add a logger by its serial number with these settings.");
                tips.SetToolTip(btnDelete, "Remove the selected logger from the job.");
                tips.SetToolTip(btnDeleteReadings, "Delete the selected logger's readings.");
                tips.SetToolTip(btnDelayAll, "Give every logger of the job this delay.");
                tips.SetToolTip(btnResetDates, "Set the job's dates, and each logger's used dates, to the readings.");
                tips.SetToolTip(chkExclude, "Leave this logger out of the report.");
                tips.SetToolTip(btnGroups, "The job's logger groups.");
                tips.SetToolTip(btnClose, "Exit this window.");
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the window still opens, possibly with the label
                // or lists partly filled.
                ErrorLog.LogErr(ex);
            }
        }

        private void frmLogger_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // For example, a 1920-wide working area and a 600-wide form give Left = 660.
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Reloads the job's loggers, then selects the one with this serial.
        /// </summary>
        public void RefreshData(string serial)
        {
            try
            {
                lstLoggers.Items.Clear();
                loggers = loggerDB.GetLoggersForJob(jobid);
                foreach (DataLogger l in loggers)
                {
                    // Two dates mean the first and the last reading; any other count is shown as
                    // "no readings".
                    List<DateTime> r = loggerDB.GetMinMaxReadings(l.DataLoggerID);
                    string readings = r.Count == 2 ? r[0] + " - " + r[1] : "no readings";
                    lstLoggers.Items.Add(new ListItem(l.DataLoggerID, l.SerialNumber + "  " + l.RoomLocation + "  (" + readings + ")"));
                    // Setting SelectedIndex here fires the selection handler while loggers already
                    // holds the new list; if several loggers share the serial, the last one stays
                    // selected.
                    if (l.SerialNumber == serial) lstLoggers.SelectedIndex = lstLoggers.Items.Count - 1;
                }
                // Still needed when no serial matched: it disables the per-logger buttons and
                // leaves the fields holding their old values.
                LoggerSelected();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private DataLogger Selected
        {
            // Returns null when nothing is selected; otherwise the logger at the same position as
            // the list entry.
            get { return lstLoggers.SelectedIndex < 0 ? null : loggers[lstLoggers.SelectedIndex]; }
        }

        private void LoggerSelected()
        {
            DataLogger l = Selected;
            // Save, Delete and Delete Readings need a selected logger, so they are enabled only
            // when there is one.
            btnSave.Enabled = btnDelete.Enabled = btnDeleteReadings.Enabled = l != null;
            if (l == null) return;
            txtLocation.Text = l.RoomLocation;
            SelectCombo.SelectValue(ddlArea, l.AreaType.ID);
            ddlDelay.Text = l.Delay.ToString();
            txtExistingWattage.Text = l.ExistingWattage.ToString();
            txtRetrofitWattage.Text = l.RetrofitWattage.ToString();
            radAdd.Checked = l.ShiftAdd;
            radSub.Checked = !l.ShiftAdd;
            txtDay.Text = l.ShiftDays.ToString();
            txtHour.Text = l.ShiftHours.ToString();
            txtMin.Text = l.ShiftMinutes.ToString();
            // When a logger has no start or end date, that picker keeps whatever date it showed
            // before.
            if (l.StartUsing.HasValue) dtStartUsing.Value = l.StartUsing.Value;
            if (l.EndUsing.HasValue) dtEndUsing.Value = l.EndUsing.Value;
            chkExclude.Checked = l.Exclude;
        }

        private void lstLoggers_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoggerSelected();
        }

        /// <summary>
        /// Reads the settings fields; says what is wrong and returns false when one is not valid.
        /// </summary>
        private bool ValidData(out int ew, out int rw, out int days, out int hrs, out int mins)
        {
            // Out values must be set on every path; ew is set by the first TryParse, and a failed
            // TryParse leaves its value at 0.
            rw = days = hrs = mins = 0;
            // Checks run in this order and stop at the first failure with one message; for
            // example, "12a" as existing wattage shows "Invalid existing wattage" and returns
            // false without checking the rest.
            if (!int.TryParse(txtExistingWattage.Text, out ew))
                MessageBox.Show("Invalid existing wattage");
            else if (!int.TryParse(txtRetrofitWattage.Text, out rw))
                MessageBox.Show("Invalid retrofit wattage");
            else if (!int.TryParse(txtDay.Text, out days) || !int.TryParse(txtHour.Text, out hrs) || !int.TryParse(txtMin.Text, out mins))
                MessageBox.Show("Invalid time shift");
            else if (txtLocation.Text == "")
                MessageBox.Show("Please enter a room location");
            else if (ddlArea.SelectedIndex < 0)
                MessageBox.Show("Please select an area type");
            else
                return true;
            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int ew, rw, days, hrs, mins;
            if (Selected == null || !ValidData(out ew, out rw, out days, out hrs, out mins)) return;
            // The serial is read before saving because RefreshData replaces the loggers list, and
            // it is used to select this logger again afterwards.
            string serial = Selected.SerialNumber;
            // Here the two dates come before the shift values; InsertLogger takes them after the
            // shift values.
            loggerDB.SaveDataLoggerInfo(Selected.DataLoggerID, txtLocation.Text, SelectCombo.SelectedValue(ddlArea),
                int.Parse(ddlDelay.Text), ew, rw, dtStartUsing.Value, dtEndUsing.Value, days, hrs, mins, radAdd.Checked, chkExclude.Checked);
            RefreshData(serial);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int ew, rw, days, hrs, mins;
            // Surrounding spaces are trimmed, so an entry of only blanks counts as empty.
            string serial = txtSerial.Text.Trim();
            if (serial == "")
                MessageBox.Show("Please enter a serial number");
            else if (!loggerDB.UniqueSerial(jobid, serial))
                MessageBox.Show("Logger " + serial + " is already in this job.");
            else if (ValidData(out ew, out rw, out days, out hrs, out mins))
            {
                loggerDB.InsertLogger(jobid, serial, txtLocation.Text, SelectCombo.SelectedValue(ddlArea), int.Parse(ddlDelay.Text),
                    ew, rw, days, hrs, mins, radAdd.Checked, dtStartUsing.Value, dtEndUsing.Value, chkExclude.Checked);
                // The serial box is cleared only after a successful insert; the other fields keep
                // their values for the next logger.
                txtSerial.Text = "";
                RefreshData(serial);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (Selected == null) return;
            string serial = Selected.SerialNumber;
            loggerDB.DeleteDataLogger(Selected.DataLoggerID);
            // The deleted logger is no longer listed, so no entry is selected unless another
            // logger of the job has the same serial.
            RefreshData(serial);
        }

        private void btnDeleteReadings_Click(object sender, EventArgs e)
        {
            if (Selected == null) return;
            string serial = Selected.SerialNumber;
            loggerDB.DeleteMemoryData(Selected.DataLoggerID);
            // The same logger is selected again so that its entry shows the updated reading range.
            RefreshData(serial);
        }

        private void btnDelayAll_Click(object sender, EventArgs e)
        {
            // Applies the value in the delay box to the whole job; the reload shows the new delay
            // for the selected logger.
            jobDB.SaveDelay(jobid, int.Parse(ddlDelay.Text));
            RefreshData(Selected == null ? "" : Selected.SerialNumber);
        }

        /// <summary>
        /// getDateRanges gives the first and last reading in entries 2 and 3.
        /// </summary>
        private void btnResetDates_Click(object sender, EventArgs e)
        {
            DateTime[] r = jobDB.getDateRanges(jobid);
            // A first reading of DateTime.MinValue is taken to mean the job has no readings.
            if (r[2] == DateTime.MinValue)
                MessageBox.Show("This job has no readings.");
            else if (jobDB.ResetDateWindow(jobid, r[2], r[3]))
            {
                // The label and list are refreshed only when ResetDateWindow returns true, so on
                // false the window is left as it was.
                lblJob.Text = jobDB.GetJobInfo(jobid).JobListing;
                RefreshData(Selected == null ? "" : Selected.SerialNumber);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Opens without blocking and passes this form to frmDownload along with the job ID.
            new frmDownload(jobid, this).Show();
        }

        private void btnGroups_Click(object sender, EventArgs e)
        {
            new frmGroup(jobid).Show();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
