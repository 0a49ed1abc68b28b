using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using DB.Client;
using DL6.DBObj;
using DL6.DataStruct;
using DL6.Err;

namespace DL6
{
    /// <summary>
    /// A job's utility rates: copies a utility schedule's rates into the job, then changes or
    /// removes the job's own copies.
    /// </summary>
    public partial class frmJobRates : Form
    {
        /// <summary>
        /// A weekday with no start time, as the rate tables and ValidJobForUpload hold it.
        /// </summary>
        private const string NoTime = "(none)";
        private int j;
        private UtilityConnection utilDB;
        private List<RateData> rates = new List<RateData>();
        private ComboBox[] days;

        public frmJobRates(int jobId)
        {
            try
            {
                InitializeComponent();
                utilDB = new UtilityConnection();
                j = jobId;
                days = new ComboBox[] { ddlSunday, ddlMonday, ddlTuesday, ddlWednesday, ddlThursday, ddlFriday, ddlSaturday };
                foreach (ComboBox day in days)
                {
                    day.Items.Add(NoTime);
                    for (int m = 0; m < 24 * 60; m += 15)
                        day.Items.Add(string.Format("{0:00}:{1:00}", m / 60, m % 60));
                }
                lblJob.Text = new JobConnection().GetJobDesc(j);
                FillUtilities();
                ShowScheme();
                ShowRates(0);

                ToolTip tip = new ToolTip();
                tip.SetToolTip(lblScheme, "The utility and schedule the job's rates were copied from.");
                tip.SetToolTip(radStandard, "List the standard utilities.");
                tip.SetToolTip(radCustom, "List your custom utilities.");
                tip.SetToolTip(ddlUtility, "The utility company.");
                tip.SetToolTip(ddlSchedule, "The utility's rate schedule.");
                tip.SetToolTip(btnUseSchedule, "Give the job this schedule's rates, in place of the rates it has.");
                tip.SetToolTip(lstRates, "The job's rates.  Select one to change or remove it.");
                tip.SetToolTip(txtConsumption, "The rate per kWh. Numeric only.");
                tip.SetToolTip(txtDemand, "The rate per kW. Numeric only.");
                foreach (ComboBox day in days)
                    tip.SetToolTip(day, "The time of day the rate starts, or (none) when it does not apply that day.");
                tip.SetToolTip(btnSaveRate, "Save the selected rate.");
                tip.SetToolTip(btnRemoveRate, "Remove the selected rate from the job.");
                tip.SetToolTip(btnClose, "Close this window.");
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void frmJobRates_Load(object sender, EventArgs e)
        {
            //move the form to the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Shows the job's utility and schedule and picks them in the lists.
        /// </summary>
        private void ShowScheme()
        {
            UtilityScheme scheme = utilDB.GetUtilitySchemeForJob(j);
            if (scheme.SchemeID <= 0)
            {
                lblScheme.Text = "(none)";
                return;
            }
            lblScheme.Text = scheme.CompanyName + " - " + scheme.ScheduleName;
            radStandard.Checked = scheme.standardCompany;
            radCustom.Checked = !scheme.standardCompany;
            SelectCombo.SelectValue(ddlUtility, scheme.CompanyID);
            SelectCombo.SelectValue(ddlSchedule, scheme.SchemeID);
        }

        private void FillUtilities()
        {
            ddlUtility.Items.Clear();
            foreach (KeyValuePair<int, string> utility in utilDB.GetUtilityCompanyNames(radStandard.Checked))
                ddlUtility.Items.Add(new ListItem(utility.Key, utility.Value));
            if (ddlUtility.Items.Count > 0)
                ddlUtility.SelectedIndex = 0;
            else
                FillSchedules();
        }

        private void FillSchedules()
        {
            ddlSchedule.Items.Clear();
            if (ddlUtility.SelectedIndex >= 0)
                foreach (KeyValuePair<int, string> schedule in utilDB.GetUtilityScheduleNames(SelectCombo.SelectedValue(ddlUtility), radStandard.Checked))
                    ddlSchedule.Items.Add(new ListItem(schedule.Key, schedule.Value));
            if (ddlSchedule.Items.Count > 0)
                ddlSchedule.SelectedIndex = 0;
            btnUseSchedule.Enabled = ddlSchedule.Items.Count > 0;
        }

        /// <summary>
        /// Lists the job's rates and selects the given one (none for 0).
        /// </summary>
        private void ShowRates(int rateId)
        {
            rates = utilDB.GetJobUtilityRateData(j);
            lstRates.Items.Clear();
            foreach (RateData rate in rates)
                lstRates.Items.Add(new ListItem(rate.RateID, rate.RateString + "   " + rate.ConsumptionRate + "   " + rate.DemandRate));
            SelectCombo.SelectValue(lstRates, rateId);
            if (lstRates.SelectedIndex < 0)
                ShowRate();
        }

        private void ShowRate()
        {
            RateData rate = rates.Find(r => r.RateID == SelectCombo.SelectedValue(lstRates));
            bool sel = rate != null;
            txtConsumption.Enabled = txtDemand.Enabled = btnSaveRate.Enabled = btnRemoveRate.Enabled = sel;
            foreach (ComboBox day in days)
                day.Enabled = sel;
            if (!sel)
            {
                txtConsumption.Text = txtDemand.Text = "";
                foreach (ComboBox day in days)
                    day.SelectedIndex = -1;
                return;
            }
            txtConsumption.Text = rate.ConsumptionRate.ToString();
            txtDemand.Text = rate.DemandRate.ToString();
            DateTime[] starts = { rate.Sunday, rate.Monday, rate.Tuesday, rate.Wednesday, rate.Thursday, rate.Friday, rate.Saturday };
            for (int i = 0; i < days.Length; i++)
            {
                string time = StartTime(starts[i]);
                if (!days[i].Items.Contains(time))
                    days[i].Items.Add(time);
                days[i].SelectedItem = time;
            }
        }

        /// <summary>
        /// A start time as the rate tables keep it: "HH:mm", or (none) for the empty time that
        /// UtilityConnection reads from (none).
        /// </summary>
        private static string StartTime(DateTime time)
        {
            return time == DateTime.MinValue ? NoTime : time.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        private static bool ValidRate(string text, out float rate)
        {
            return float.TryParse(text, out rate) && !float.IsNaN(rate) && !float.IsInfinity(rate);
        }

        private void radStandard_CheckedChanged(object sender, EventArgs e)
        {
            FillUtilities();
        }

        private void ddlUtility_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillSchedules();
        }

        private void lstRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRate();
        }

        private void btnUseSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                int scheme = SelectCombo.SelectedValue(ddlSchedule);
                List<RateData> schedule = utilDB.GetDefaultUtilityRateData(scheme);
                if (schedule.Count == 0)
                {
                    MessageBox.Show("The schedule has no rates.");
                    return;
                }
                if (rates.Count > 0 && MessageBox.Show("Replace the job's rates with the rates of this schedule?",
                        "Job Rates", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                foreach (RateData rate in rates)
                    utilDB.RemoveJobUtilityRate(rate.RateID);
                foreach (RateData rate in schedule)
                    utilDB.InsertJobRate(j, scheme, rate.RateType, rate.ConsumptionRate, rate.DemandRate,
                        StartTime(rate.Sunday), StartTime(rate.Monday), StartTime(rate.Tuesday), StartTime(rate.Wednesday),
                        StartTime(rate.Thursday), StartTime(rate.Friday), StartTime(rate.Saturday));
                ShowScheme();
                ShowRates(0);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnSaveRate_Click(object sender, EventArgs e)
        {
            try
            {
                float consumption, demand;
                if (!ValidRate(txtConsumption.Text, out consumption))
                    MessageBox.Show("The consumption rate must be a number.");
                else if (!ValidRate(txtDemand.Text, out demand))
                    MessageBox.Show("The demand rate must be a number.");
                else
                {
                    int rateId = SelectCombo.SelectedValue(lstRates);
                    utilDB.UpdateJobRate(rateId, consumption, demand,
                        (string)ddlSunday.SelectedItem, (string)ddlMonday.SelectedItem, (string)ddlTuesday.SelectedItem,
                        (string)ddlWednesday.SelectedItem, (string)ddlThursday.SelectedItem, (string)ddlFriday.SelectedItem,
                        (string)ddlSaturday.SelectedItem);
                    ShowRates(rateId);
                    MessageBox.Show("Saved.");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnRemoveRate_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Remove the selected rate from the job?", "Job Rates", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    utilDB.RemoveJobUtilityRate(SelectCombo.SelectedValue(lstRates));
                    ShowScheme();
                    ShowRates(0);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
