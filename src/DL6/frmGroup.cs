/*
 * A Windows form for editing one job's logger groups. The constructor fills the area-type and
 * delay lists and sets the date pickers to the job's dates. It then calls FillGroups, which
 * selects a group; ShowGroup then loads that group's settings and FillLoggers fills both logger
 * lists. New and Save check the inputs through ValidSettings before writing, and the add and
 * remove buttons send the selected logger ids to groupDB and then reload both lists. Every handler
 * catches its exceptions and logs them through ErrorLog.LogErr instead of passing them on.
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
    /// A job's logger groups: makes a group, saves its settings and moves the job's loggers that
    /// have readings into and out of it.
    /// </summary>
    public partial class frmGroup : Form
    {
        /// <summary>
        /// The job id from the constructor; every group and logger query below is scoped by it.
        /// </summary>
        private int j;
        private GroupConnection groupDB;
        private LoggerConnection loggerDB;

        public frmGroup(int jobId)
        {
            try
            {
                // InitializeComponent creates the controls, so it has to run before anything adds
                // items to them.
                InitializeComponent();
                groupDB = new GroupConnection();
                loggerDB = new LoggerConnection();
                j = jobId;
                // The area types and delays are filled before FillGroups, so ShowGroup can select
                // a group's values in lists that already hold them.
                FillAreaType();
                FillDelay();
                JobConnection jobDB = new JobConnection();
                lblJob.Text = jobDB.GetJobDesc(j);
                // A new group starts with the job's dates.
                Job job = jobDB.GetJobInfo(j);
                // These dates remain only when the job has no groups; once a group is selected,
                // ShowGroup overwrites them with that group's dates.
                dtInstall.Value = job.DateInstalled;
                dtRemoval.Value = job.DateRemoved;
                FillGroups(0);

                ToolTip tip = new ToolTip();
                tip.SetToolTip(ddlGroup, "The job's groups.  Select one to see and change its settings and loggers.");
                tip.SetToolTip(txtGroupName, "The name of a new group.");
                tip.SetToolTip(btnNewGroup, "Make a new group with this name and the settings below.");
                tip.SetToolTip(txtLocation, "Where the group's loggers are.");
                tip.SetToolTip(ddlAreaType, "The group's area type.");
                tip.SetToolTip(ddlDelay, "The delay.");
                tip.SetToolTip(txtExistingWattage, "Wattage of the existing fixtures per sensor. Numeric only.");
                tip.SetToolTip(txtRetrofitWattage, "Wattage of the retrofitted fixtures per sensor. Numeric only.");
                tip.SetToolTip(dtInstall, "The group's install date.");
                tip.SetToolTip(dtRemoval, "The group's removal date.");
                tip.SetToolTip(btnSave, "Save the selected group's settings.");
                tip.SetToolTip(lstGroupLoggers, "The loggers in the selected group.");
                tip.SetToolTip(lstAvailableLoggers, "The job's other loggers that have readings, with their group if they have one.");
                tip.SetToolTip(btnAddLogger, "Put the selected other loggers into the group.");
                tip.SetToolTip(btnRemoveLogger, "Take the selected loggers out of the group.");
                tip.SetToolTip(btnClose, "Close this window.");
            }
            catch (Exception ex)
            {
                // A failure is logged and not rethrown, so the form still opens with whatever was
                // filled before the error.
                ErrorLog.LogErr(ex);
            }
        }

        private void frmGroup_Load(object sender, EventArgs e)
        {
            //move the form to the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // With a working area 1080 high and a form 480 high, Top is (1080 - 480) / 2 = 300.
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        private void FillAreaType()
        {
            // Each item holds the area type's ID as its value; selecting the first one means
            // ValidSettings' area check fails only when there are no area types.
            foreach (AreaType area in new ObjectDB().GetAreaTypes())
                ddlAreaType.Items.Add(new ListItem(area.ID, area.Name));
            if (ddlAreaType.Items.Count > 0)
                ddlAreaType.SelectedIndex = 0;
        }

        private void FillDelay()
        {
            // The items are boxed ints, so setting SelectedItem to 10 finds its match by value,
            // and the later (int) casts on SelectedItem depend on every item being an int.
            ddlDelay.Items.AddRange(new object[] { 2, 5, 10, 20 });
            ddlDelay.SelectedItem = 10;
        }

        /// <summary>
        /// Lists the job's groups and selects the given one, or the first.
        /// </summary>
        private void FillGroups(int groupId)
        {
            ddlGroup.Items.Clear();
            foreach (KeyValuePair<int, string> group in groupDB.GetSavedGroupNames(j))
                ddlGroup.Items.Add(new ListItem(group.Key, group.Value));
            // If nothing ends up selected, as with the 0 passed from the constructor, the first
            // group is chosen; a job with no groups calls ShowGroup directly to disable the
            // buttons and clear the lists.
            SelectCombo.SelectValue(ddlGroup, groupId);
            // Selecting a group shows it through SelectedIndexChanged.
            if (ddlGroup.SelectedIndex < 0 && ddlGroup.Items.Count > 0)
                ddlGroup.SelectedIndex = 0;
            else if (ddlGroup.SelectedIndex < 0)
                ShowGroup();
        }

        private void ShowGroup()
        {
            try
            {
                int g = SelectCombo.SelectedValue(ddlGroup);
                // Only a positive id counts as a selected group; otherwise the three buttons are
                // disabled and the settings fields keep whatever they last showed.
                bool sel = g > 0;
                btnSave.Enabled = sel;
                btnAddLogger.Enabled = sel;
                btnRemoveLogger.Enabled = sel;
                if (sel)
                {
                    LoggerGroup group = groupDB.GetGroupInformation(g);
                    txtLocation.Text = group.Location;
                    SelectCombo.SelectValue(ddlAreaType, group.AreaType.ID);
                    // A stored delay outside 2, 5, 10 and 20 is added so it can be shown and saved
                    // back unchanged; it stays in the list for later groups.
                    if (!ddlDelay.Items.Contains(group.Delay))
                        ddlDelay.Items.Add(group.Delay);
                    ddlDelay.SelectedItem = group.Delay;
                    txtExistingWattage.Text = group.ExistingWattage.ToString();
                    txtRetrofitWattage.Text = group.RetrofitWattage.ToString();
                    dtInstall.Value = group.InstallDate;
                    dtRemoval.Value = group.RemovedDate;
                }
                // This also runs when no group is selected, so both lists are cleared.
                FillLoggers(g);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void FillLoggers(int g)
        {
            lstGroupLoggers.Items.Clear();
            lstAvailableLoggers.Items.Clear();
            if (g <= 0)
                return;
            // Each item's value is the data logger id looked up by job and serial number;
            // SelectedIds later passes these ids to the bind and unbind calls.
            foreach (DataLogger logger in loggerDB.GetSavedLoggersForGroup(j, g))
                lstGroupLoggers.Items.Add(new ListItem(loggerDB.GetDataLoggerID(j, logger.SerialNumber),
                    logger.SerialNumber + "  " + logger.RoomLocation));
            foreach (DataLogger logger in loggerDB.GetAvailableLoggersForGroup(j, g))
            {
                string text = logger.SerialNumber + "  " + logger.RoomLocation;
                // Loggers that already belong to a group show its name, so "A1  Hall" in group
                // "East" reads "A1  Hall  (East)".
                if (logger.Group.GroupName != "")
                    text += "  (" + logger.Group.GroupName + ")";
                lstAvailableLoggers.Items.Add(new ListItem(loggerDB.GetDataLoggerID(j, logger.SerialNumber), text));
            }
        }

        /// <summary>
        /// Reports the first setting that can't be saved; hands back the wattages.
        /// </summary>
        private bool ValidSettings(out int existing, out int retrofit)
        {
            // retrofit is set up front because an out parameter must be assigned on every path,
            // and a failed first parse returns before retrofit is ever parsed.
            retrofit = 0;
            if (!int.TryParse(txtExistingWattage.Text, out existing))
                MessageBox.Show("Invalid existing wattage");
            else if (!int.TryParse(txtRetrofitWattage.Text, out retrofit))
                MessageBox.Show("Invalid retrofit wattage");
            else if (ddlAreaType.SelectedIndex < 0)
                MessageBox.Show("Please give area type");
            else if (dtInstall.Value.Date > dtRemoval.Value.Date)
                MessageBox.Show("Dates are out of order.");
            else
                return true;
            // Each check runs in order and only the first failure is reported.
            return false;
        }

        private void ddlGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowGroup();
        }

        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming makes "East " and "East" the same name for the duplicate check.
                string name = txtGroupName.Text.Trim();
                int existing, retrofit;
                if (name == "")
                    MessageBox.Show("Must give name.");
                // InsertGroup finds the new group again by its name, so a name is used once a job.
                else if (groupDB.GetGroupID(j, name) != 0)
                    MessageBox.Show("Duplicate name.");
                else if (ValidSettings(out existing, out retrofit))
                {
                    // The new group's id comes back, and 0 means it was not saved.
                    int g = groupDB.InsertGroup(j, name, txtLocation.Text, SelectCombo.SelectedValue(ddlAreaType),
                        (int)ddlDelay.SelectedItem, existing, retrofit, dtInstall.Value, dtRemoval.Value);
                    if (g == 0)
                        MessageBox.Show("Error saving");
                    else
                    {
                        txtGroupName.Text = "";
                        // Reloading the list and selecting the new id shows the new group through
                        // the selection event.
                        FillGroups(g);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int existing, retrofit;
                if (ValidSettings(out existing, out retrofit))
                {
                    // This updates the group selected in ddlGroup; the group's name is not changed
                    // here.
                    if (groupDB.UpdateGroupInformation(SelectCombo.SelectedValue(ddlGroup), txtLocation.Text,
                            SelectCombo.SelectedValue(ddlAreaType), (int)ddlDelay.SelectedItem, existing, retrofit,
                            dtInstall.Value, dtRemoval.Value))
                        MessageBox.Show("Saved.");
                    else
                        MessageBox.Show("Error saving");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private static List<int> SelectedIds(ListBox list)
        {
            List<int> ids = new List<int>();
            // The cast to ListItem holds because FillLoggers adds only ListItem objects; an empty
            // selection gives an empty list.
            foreach (ListItem item in list.SelectedItems)
                ids.Add(item.Value);
            return ids;
        }

        private void btnAddLogger_Click(object sender, EventArgs e)
        {
            try
            {
                int g = SelectCombo.SelectedValue(ddlGroup);
                // Available loggers may already belong to another group, as their text shows.
                if (!groupDB.BindLoggersToGroup(SelectedIds(lstAvailableLoggers), g))
                    MessageBox.Show("Error moving the loggers");
                // The lists are reloaded even after a failure, so they show what was actually
                // stored.
                FillLoggers(g);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnRemoveLogger_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the logger ids are passed; the group is not named.
                if (!groupDB.UnbindLoggersFromGroup(SelectedIds(lstGroupLoggers)))
                    MessageBox.Show("Error moving the loggers");
                FillLoggers(SelectCombo.SelectedValue(ddlGroup));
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
