/*
 * Lets an administrator browse and edit custom utility rates in three linked levels: companies in
 * ddlCompany, the selected company's schedules in ddlSchedule, and the selected schedule's rates
 * in lstRates. Each Fill method reloads its level from UtilityConnection, selects the value it is
 * given and then calls the next level's Fill, ending in RateSelected, which copies the selected
 * rate into the edit fields and turns Save and Remove on or off. The rates field holds the
 * RateData last loaded for the selected schedule and is what RateSelected searches. Add and Save
 * go through ReadRate, write through UtilityConnection, then refill the rates and select the
 * affected one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DB.Client;
using DL6.DBObj;
using DL6.DataStruct;
using DL6.Err;

namespace DB.ServerAdmin
{
    /// <summary>
    /// Custom utility rates: the custom companies, their custom schedules and each schedule's
    /// rates, with a start time ("HH:mm" or "(none)") for each weekday.
    /// </summary>
    public partial class frmURates : Form
    {
        /// <summary>
        /// Shown in the day boxes for a day with no start time; TimeText writes it for
        /// DateTime.MinValue, and ReadRate reads it, or a blank box, as no time.
        /// </summary>
        private const string NoTime = "(none)";
        /// <summary>
        /// The rate types as seeded in RateTypeTable.
        /// </summary>
        private static readonly string[] rateTypes = { "On Peak", "Mid Peak", "Off Peak" };
        private UtilityConnection utilDB = new UtilityConnection();
        /// <summary>
        /// Replaced on every FillRates; RateSelected looks up the selected list item's id here, so
        /// it must stay in step with lstRates.
        /// </summary>
        private List<RateData> rates = new List<RateData>();
        /// <summary>
        /// The seven day boxes in Sunday-to-Saturday order, the same order as Starts and as the
        /// s[0]..s[6] arguments sent when a rate is inserted or updated, so index i pairs one box
        /// with one weekday.
        /// </summary>
        private TextBox[] days;

        public frmURates()
        {
            InitializeComponent();
            days = new TextBox[] { txtSun, txtMon, txtTue, txtWed, txtThu, txtFri, txtSat };
            // Rate type item values are 1-based (On Peak 1, Mid Peak 2, Off Peak 3), the same
            // numbering FillRates uses to turn RateType into a name.
            for (int i = 0; i < rateTypes.Length; i++)
                ddlRateType.Items.Add(new ListItem(i + 1, rateTypes[i]));
            ddlRateType.SelectedIndex = 0;
            // Puts (none) in every day box so a new rate starts with no start times.
            ClearRate();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(ddlCompany, "Your utility companies.");
            tips.SetToolTip(txtNewCompany, "The name of a new utility company.");
            tips.SetToolTip(btnAddCompany, "Add a utility company with this name.");
            tips.SetToolTip(ddlSchedule, "The selected company's rate schedules.");
            tips.SetToolTip(txtNewSchedule, "The name of a new rate schedule.");
            tips.SetToolTip(btnAddSchedule, "Add a rate schedule with this name to the selected company.");
            tips.SetToolTip(lstRates, "The selected schedule's rates.");
            tips.SetToolTip(ddlRateType, "The type of a new rate; it is kept when the rate is changed.");
            tips.SetToolTip(txtConsumption, "The consumption rate.");
            tips.SetToolTip(txtDemand, "The demand rate.");
            foreach (TextBox day in days)
                tips.SetToolTip(day, "The time the rate starts on this day, as HH:mm, or (none).");
            tips.SetToolTip(btnAddRate, "Add this rate to the selected schedule.");
            tips.SetToolTip(btnSaveRate, "Save the selected rate.");
            tips.SetToolTip(btnRemoveRate, "Remove the selected rate.");
            tips.SetToolTip(btnClose, "Close this window.");
            // Loads companies with nothing preselected (0), which cascades through schedules and
            // rates.
            FillCompanies(0);
        }

        /// <summary>
        /// Centering uses integer division: a 1920-pixel-wide working area and a 640-pixel-wide
        /// form give Left = (1920 - 640) / 2 = 640; Top works the same way with heights.
        /// </summary>
        private void frmURates_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        private void FillCompanies(int select)
        {
            try
            {
                ddlCompany.Items.Clear();
                foreach (KeyValuePair<int, string> pair in utilDB.GetUtilityCompanyNames(false))
                    ddlCompany.Items.Add(new ListItem(pair.Key, pair.Value));
                // Selects the company whose value equals select; btnAddCompany_Click passes the
                // newly created id here.
                SelectCombo.SelectValue(ddlCompany, select);
                // Schedules always reload with nothing preselected, even when a company was just
                // chosen.
                FillSchedules(0);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void FillSchedules(int select)
        {
            try
            {
                ddlSchedule.Items.Clear();
                int company = SelectCombo.SelectedValue(ddlCompany);
                // A company value of 0 or less is treated as no company, so the schedule list
                // stays empty and adding a schedule is disabled.
                if (company > 0)
                    foreach (KeyValuePair<int, string> pair in utilDB.GetUtilityScheduleNames(company, false))
                        ddlSchedule.Items.Add(new ListItem(pair.Key, pair.Value));
                SelectCombo.SelectValue(ddlSchedule, select);
                btnAddSchedule.Enabled = company > 0;
                FillRates(0);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void FillRates(int select)
        {
            try
            {
                lstRates.Items.Clear();
                int schedule = SelectCombo.SelectedValue(ddlSchedule);
                // With no schedule the field becomes an empty list rather than keeping the
                // previous schedule's rates, so RateSelected finds nothing.
                rates = schedule > 0 ? utilDB.GetDefaultUtilityRateData(schedule) : new List<RateData>();
                foreach (RateData r in rates)
                {
                    // Builds a line such as type 2, consumption 0.12 and demand 3.5 giving "Mid
                    // Peak  0.12 / 3.5 " followed by one " HH:mm" or " (none)" per weekday; a type
                    // outside 1..3 is shown as its number.
                    string text = (r.RateType >= 1 && r.RateType <= rateTypes.Length ? rateTypes[r.RateType - 1] : r.RateType.ToString())
                        + "  " + r.ConsumptionRate + " / " + r.DemandRate + " ";
                    foreach (DateTime start in Starts(r))
                        text += " " + TimeText(start);
                    // The item carries RateID so a selection in the list maps back to its
                    // RateData.
                    lstRates.Items.Add(new ListItem(r.RateID, text));
                }
                SelectCombo.SelectValue(lstRates, select);
                btnAddRate.Enabled = schedule > 0;
                // Runs last so the edit fields and buttons match the selection made just above.
                RateSelected();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        /// <summary>
        /// Returns the weekday start times in the same Sunday-first order as the days boxes.
        /// </summary>
        private static DateTime[] Starts(RateData r)
        {
            return new DateTime[] { r.Sunday, r.Monday, r.Tuesday, r.Wednesday, r.Thursday, r.Friday, r.Saturday };
        }

        /// <summary>
        /// A start time as stored: "(none)" for no time, else "HH:mm".
        /// </summary>
        private static string TimeText(DateTime t)
        {
            // DateTime.MinValue marks a day with no start time; any other value shows only its
            // hour and minute, so 7:30 in the morning becomes 07:30.
            return t == DateTime.MinValue ? NoTime : t.ToString("HH:mm");
        }

        /// <summary>
        /// Empties both rate fields and resets every day box to (none); the rate type choice is
        /// left as it is.
        /// </summary>
        private void ClearRate()
        {
            txtConsumption.Text = "";
            txtDemand.Text = "";
            foreach (TextBox day in days)
                day.Text = NoTime;
        }

        /// <summary>
        /// Copies the selected rate into the edit fields and enables Save and Remove only when a
        /// rate is found; when none is found the fields keep whatever they held.
        /// </summary>
        private void RateSelected()
        {
            int id = SelectCombo.SelectedValue(lstRates);
            RateData r = rates.Find(x => x.RateID == id);
            if (r != null)
            {
                // Shows the rate's stored type; Save sends no type, so changing this box does not
                // change a saved rate.
                SelectCombo.SelectValue(ddlRateType, r.RateType);
                txtConsumption.Text = r.ConsumptionRate.ToString();
                txtDemand.Text = r.DemandRate.ToString();
                DateTime[] starts = Starts(r);
                for (int i = 0; i < days.Length; i++)
                    days[i].Text = TimeText(starts[i]);
            }
            btnSaveRate.Enabled = r != null;
            btnRemoveRate.Enabled = r != null;
        }

        private void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillSchedules(0);
        }

        private void ddlSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillRates(0);
        }

        private void lstRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            RateSelected();
        }

        private void btnAddCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // Blank or whitespace-only names are refused before any database call.
                if (txtNewCompany.Text.Trim() == "")
                {
                    MessageBox.Show("Must give name.");
                    return;
                }
                // The result of CreateUtility is passed as the company to select, so the list
                // reloads with the new company chosen.
                FillCompanies(utilDB.CreateUtility(txtNewCompany.Text.Trim()));
                txtNewCompany.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnAddSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                int company = SelectCombo.SelectedValue(ddlCompany);
                // Without a selected company nothing is created and no message is shown.
                if (company < 1) return;
                if (txtNewSchedule.Text.Trim() == "")
                {
                    MessageBox.Show("Must give name.");
                    return;
                }
                FillSchedules(utilDB.CreateUtilityScheme(company, txtNewSchedule.Text.Trim()));
                txtNewSchedule.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        /// <summary>
        /// Reads the rates and start times; shows what is wrong and returns false when one can't
        /// be read.
        /// </summary>
        private bool ReadRate(out float consumption, out float demand, out string[] starts)
        {
            // Allocated before any check so this out parameter is assigned even on the early false
            // returns.
            starts = new string[days.Length];
            // Set here because when the consumption parse fails, the || stops before demand is
            // parsed, and every out parameter must be assigned before returning.
            demand = 0;
            if (!float.TryParse(txtConsumption.Text, out consumption) || !float.TryParse(txtDemand.Text, out demand))
            {
                MessageBox.Show("The consumption and demand rates must be numbers.");
                return false;
            }
            for (int i = 0; i < days.Length; i++)
            {
                string text = days[i].Text.Trim();
                DateTime time;
                // Blank and (none) both mean no start time; anything DateTime.TryParse accepts is
                // cut to hour and minute, so 8:00 becomes 08:00 and any date part is dropped.
                if (text == "" || text == NoTime)
                    starts[i] = NoTime;
                else if (DateTime.TryParse(text, out time))
                    starts[i] = time.ToString("HH:mm");
                else
                {
                    MessageBox.Show("A start time must be a time such as 08:00, or " + NoTime + ".");
                    // Stops at the first unreadable box, so later boxes are not checked.
                    return false;
                }
            }
            return true;
        }

        private void btnAddRate_Click(object sender, EventArgs e)
        {
            try
            {
                int schedule = SelectCombo.SelectedValue(ddlSchedule);
                float consumption, demand;
                string[] s;
                // A rate can only be added under a selected schedule, and nothing is written
                // unless every field reads.
                if (schedule < 1 || !ReadRate(out consumption, out demand, out s)) return;
                // The new rate's id is returned and passed to FillRates so the added rate ends up
                // selected.
                int id = utilDB.InsertCustomRate(schedule, SelectCombo.SelectedValue(ddlRateType), consumption, demand,
                    s[0], s[1], s[2], s[3], s[4], s[5], s[6]);
                FillRates(id);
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
                int id = SelectCombo.SelectedValue(lstRates);
                float consumption, demand;
                string[] s;
                if (id < 1 || !ReadRate(out consumption, out demand, out s)) return;
                // No rate type is passed here, unlike InsertCustomRate, so only the two rates and
                // seven start times are sent.
                utilDB.UpdateCustomRate(id, consumption, demand, s[0], s[1], s[2], s[3], s[4], s[5], s[6]);
                FillRates(id);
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
                int id = SelectCombo.SelectedValue(lstRates);
                if (id < 1) return;
                utilDB.RemoveCustomRate(id);
                FillRates(0);
                // Needed after FillRates because RateSelected leaves the fields untouched when
                // nothing is selected, which would otherwise leave the removed rate's values
                // showing.
                ClearRate();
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
