/*
 * Two xUnit facts drive the group window and the job rates window end to end on the database that
 * TestDb.Fresh prepares. They set controls through UI.Get, press buttons through UI.Click and
 * compare the message texts that UI.Answer returns. xUnit makes a new instance for each fact, so
 * the constructor runs before every fact and Dispose closes the windows after it. Results are
 * checked on the forms' lists and by reading back through GroupConnection and JobConnection. The
 * rates fact also opens a second window to see what was stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DB.Client;
using DL6.DBObj;
using DL6.DataStruct;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// A job's logger groups and a job's utility rates, through their windows.
    /// </summary>
    public class GroupRatesTests : IDisposable
    {
        public GroupRatesTests()
        {
            TestDb.Fresh();
        }

        public void Dispose()
        {
            UI.CloseAll();
        }

        /// <summary>
        /// Each item is cut to its first eight characters, the length of the serials used here
        /// (such as 00060101), so the lists compare by serial alone; Substring throws for a shorter
        /// item text.
        /// </summary>
        private static string[] Texts(object form, string list)
        {
            return UI.Get<ListBox>(form, list).Items.Cast<ListItem>().Select(i => i.Text.Substring(0, 8)).ToArray();
        }

        /// <summary>
        /// Single throws unless exactly one item's text starts with the serial, so a serial that is
        /// missing or appears twice fails the fact at once.
        /// </summary>
        private static void Pick(object form, string list, string serial)
        {
            ListBox box = UI.Get<ListBox>(form, list);
            box.SelectedItems.Add(box.Items.Cast<ListItem>().Single(i => i.Text.StartsWith(serial)));
        }

        [Fact]
        public void GroupIsMadeSavedAndGivenLoggersThatMoveInAndOut()
        {
            DateTime day = new DateTime(2025, 3, 3, 9, 0, 0);
            int job = TestDb.Job("Acme", "Tower", day.Date, day.Date.AddDays(10));
            int a = TestDb.Logger(job, "00060101", day, day.AddDays(5), day, day.AddHours(1));
            int b = TestDb.Logger(job, "00060102", day, day.AddDays(5), day.AddHours(2));
            frmGroup form = new frmGroup(job);
            form.Show();
            Assert.False(UI.Get<Button>(form, "btnSave").Enabled);
            // Without a name, the new-group button answers only with this message and adds nothing
            // to ddlGroup.
            Assert.Equal(new[] { "Must give name." }, UI.Answer(() => UI.Click(form, "btnNewGroup")));
            Assert.Empty(UI.Get<ComboBox>(form, "ddlGroup").Items);

            UI.Get<TextBox>(form, "txtGroupName").Text = "Hall";
            UI.Click(form, "btnNewGroup");
            ComboBox groups = UI.Get<ComboBox>(form, "ddlGroup");
            Assert.Equal("Hall", groups.Text);
            // hall holds the new group's id, used below to load the saved group and to check which
            // loggers belong to it.
            int hall = SelectCombo.SelectedValue(groups);
            Assert.Equal(new[] { "Duplicate name." }, UI.Answer(() => { UI.Get<TextBox>(form, "txtGroupName").Text = "Hall"; UI.Click(form, "btnNewGroup"); }));
            // Both loggers of the job start as available before either is added to the group.
            Assert.Equal(new[] { "00060101", "00060102" }, Texts(form, "lstAvailableLoggers"));

            UI.Get<TextBox>(form, "txtLocation").Text = "East wing";
            SelectCombo.SelectValue(UI.Get<ComboBox>(form, "ddlAreaType"), 5);
            UI.Get<ComboBox>(form, "ddlDelay").SelectedItem = 20;
            UI.Get<TextBox>(form, "txtExistingWattage").Text = "120";
            UI.Get<TextBox>(form, "txtRetrofitWattage").Text = "x";
            // All other fields are filled first, so the only message expected from this save is
            // about the non-numeric retrofit wattage; 60 replaces it before the save that
            // succeeds.
            Assert.Equal(new[] { "Invalid retrofit wattage" }, UI.Answer(() => UI.Click(form, "btnSave")));
            UI.Get<TextBox>(form, "txtRetrofitWattage").Text = "60";
            UI.Get<DateTimePicker>(form, "dtRemoval").Value = new DateTime(2025, 3, 9);
            Assert.Equal(new[] { "Saved." }, UI.Answer(() => UI.Click(form, "btnSave")));
            LoggerGroup saved = new GroupConnection().GetGroupInformation(hall);
            Assert.Equal("East wing", saved.Location);
            Assert.Equal(5, saved.AreaType.ID);
            Assert.Equal(20, saved.Delay);
            Assert.Equal(120, saved.ExistingWattage);
            Assert.Equal(60, saved.RetrofitWattage);
            // No install date is entered in the form; the expected value is the date part of day,
            // the start given to the job and to both loggers.
            Assert.Equal(new DateTime(2025, 3, 3), saved.InstallDate);
            Assert.Equal(new DateTime(2025, 3, 9), saved.RemovedDate);

            Pick(form, "lstAvailableLoggers", "00060101");
            Pick(form, "lstAvailableLoggers", "00060102");
            UI.Click(form, "btnAddLogger");
            Assert.Equal(new[] { "00060101", "00060102" }, Texts(form, "lstGroupLoggers"));
            Assert.Empty(Texts(form, "lstAvailableLoggers"));

            Pick(form, "lstGroupLoggers", "00060101");
            UI.Click(form, "btnRemoveLogger");
            Assert.Equal(new[] { "00060102" }, Texts(form, "lstGroupLoggers"));
            Assert.Equal(new[] { "00060101" }, Texts(form, "lstAvailableLoggers"));
            GroupConnection db = new GroupConnection();
            // After removal, logger a reads back group 0 while b still reads the Hall group's id.
            Assert.Equal(0, db.GetGroupID(a));
            Assert.Equal(hall, db.GetGroupID(b));
        }

        [Fact]
        public void JobGetsTheStandardScheduleThenARateChangedAndOneRemoved()
        {
            int job = TestDb.Job("Acme", "Tower", new DateTime(2025, 3, 3), new DateTime(2025, 3, 13));
            // rateErrors keeps only the messages that ValidJobForUpload files under the rate
            // window, so it can be checked before and after the rates are set.
            Func<string[]> rateErrors = () => new JobConnection().ValidJobForUpload(job)
                .Where(e => e.Window == ErrorWin.RateWin).Select(e => e.Message).ToArray();
            // The expected message has two spaces between does and not, so the comparison is exact
            // to that text.
            Assert.Equal(new[] { "The job does  not have a rate." }, rateErrors());

            frmJobRates form = new frmJobRates(job);
            form.Show();
            Assert.Equal("(none)", UI.Get<Label>(form, "lblScheme").Text);
            Assert.Equal("Standard Electric", UI.Get<ComboBox>(form, "ddlUtility").Text);
            Assert.Equal("General Service", UI.Get<ComboBox>(form, "ddlSchedule").Text);
            UI.Click(form, "btnUseSchedule");
            Assert.Equal("Standard Electric - General Service", UI.Get<Label>(form, "lblScheme").Text);
            ListBox list = UI.Get<ListBox>(form, "lstRates");
            // Each rate shows as name, consumption and demand, three spaces apart; Off Peak shows
            // a demand of 0.
            Assert.Equal(new[] { "On Peak   0.15   12.5", "Off Peak   0.08   0" }, list.Items.Cast<ListItem>().Select(i => i.Text));

            list.SelectedIndex = 0;
            // Selecting On Peak loads its day settings: (none) on Sunday and 12:00 on Monday.
            Assert.Equal("(none)", UI.Get<ComboBox>(form, "ddlSunday").Text);
            Assert.Equal("12:00", UI.Get<ComboBox>(form, "ddlMonday").Text);
            UI.Get<TextBox>(form, "txtConsumption").Text = "abc";
            Assert.Equal(new[] { "The consumption rate must be a number." }, UI.Answer(() => UI.Click(form, "btnSaveRate")));
            UI.Get<TextBox>(form, "txtConsumption").Text = "0.2";
            UI.Get<TextBox>(form, "txtDemand").Text = "10";
            UI.Get<ComboBox>(form, "ddlSunday").SelectedItem = "08:00";
            UI.Get<ComboBox>(form, "ddlSaturday").SelectedItem = "08:30";
            Assert.Equal(new[] { "Saved." }, UI.Answer(() => UI.Click(form, "btnSaveRate")));

            list.SelectedIndex = 1;
            // The removal asks for confirmation, and with Yes passed to UI.Answer the list is left
            // with one rate.
            Assert.Equal(new[] { "Remove the selected rate from the job?" }, UI.Answer(() => UI.Click(form, "btnRemoveRate"), "Yes"));
            Assert.Single(list.Items);
            form.Close();

            // A second window built for the same job shows what the first one saved. The scheme,
            // the edited On Peak values 0.2 and 10, and the Sunday and Saturday times are
            // therefore checked as stored rather than as left on the closed form.
            frmJobRates again = new frmJobRates(job);
            again.Show();
            Assert.Equal("Standard Electric - General Service", UI.Get<Label>(again, "lblScheme").Text);
            ListBox rates = UI.Get<ListBox>(again, "lstRates");
            Assert.Equal(new[] { "On Peak   0.2   10" }, rates.Items.Cast<ListItem>().Select(i => i.Text));
            rates.SelectedIndex = 0;
            Assert.Equal(new[] { "08:00", "12:00", "12:00", "12:00", "12:00", "12:00", "08:30" },
                new[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" }.Select(d => UI.Get<ComboBox>(again, "ddl" + d).Text));
            // With a rate in place, no rate-window errors remain.
            Assert.Empty(rateErrors());
        }
    }
}
