/*
 * Builds a small database in the older program's format as an SQLite file in the temp folder, runs
 * the import window against it, and reads back what landed in the fresh application database
 * through the job, logger, group and utility connection classes. Every test starts from
 * TestDb.Fresh and a newly written old file, and Dispose calls UI.CloseAll afterwards. Pick drives
 * the file dialog from a polling timer, because the dialog blocks the button click until it
 * closes. Watch records each message the import adds, together with both progress bar values at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DB.Client;
using DL6.DBObj;
using Mono.Data.Sqlite;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// Importing the older program's database through frmImport. The old database is an SQLite
    /// file made here with only the tables and columns that DL6.DB.Import reads.
    /// </summary>
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// Base day for every old record: D offsets from it, and the first old job is saved and
        /// installed on it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 5, 6);
        /// <summary>
        /// A fixed file name, so each run starts by deleting whatever an earlier run left there.
        /// </summary>
        private readonly string old = Path.Combine(Path.GetTempPath(), "dl6-old.mdb");
        /// <summary>
        /// Forty days after today at 07:00, so it is later than now whenever the test runs and the
        /// import has to move that reading back a year.
        /// </summary>
        private readonly DateTime future = DateTime.Today.AddDays(40).AddHours(7);

        public ImportTests()
        {
            TestDb.Fresh();
            // SQLite may leave -wal and -shm files beside the database. All three go, so
            // MakeOldDb's CREATE TABLE statements meet no tables from before.
            foreach (string f in new[] { old, old + "-wal", old + "-shm" }) File.Delete(f);
            MakeOldDb();
        }

        public void Dispose() => UI.CloseAll();

        [Fact]
        public void ImportsEachJobWithItsCompanyLoggersGroupsReadingsAndRates()
        {
            frmImport imp = Open();
            // The handler does nothing here; the messages are only recorded.
            List<string> seen = Watch(imp, s => { });
            Pick(imp, old);
            // The import has to run through without raising any message box.
            Assert.Empty(UI.Answer(() => UI.Click(imp, "btnImport")));
            Assert.Equal("Complete", UI.Get<Label>(imp, "lblLoad").Text);
            // Each message with the job bar / logger bar as it was added.
            string done = "You have successfully import the data for ";
            // The job bar moves 0, 50, 100 over the two jobs. The logger bar reads 50 after the
            // first of two loggers and falls back to 0 for the one-logger job. The group line
            // repeats before each logger of the group, and serials 0x1A2B, 0x1A2C and 255 come out
            // as eight hex digits.
            Assert.Equal(new[] {
                "job:  Acme / Tower 0/0", "group:  Group 1 0/0", "log:  00001A2B with 3 records 0/0", "group:  Group 1 0/50",
                "log:  00001A2C with 2 records 0/50", done + "‘Acme’ containing ‘2’ logger(s) 50/100", "job:  Beta / Annex 50/100",
                "log:  000000FF with 1 records 50/0", done + "‘Beta’ containing ‘1’ logger(s) 100/100" }, seen.Take(9));
            // The tenth line is a summary, and only its prefix is checked.
            Assert.StartsWith("TOTAL:", seen[9]);

            List<Job> jobs = new JobConnection().GetProjectList(1, 1);
            Assert.Equal(new[] { "Beta Annex", "Acme Tower" }, jobs.Select(j => j.CompanyName + " " + j.ProjectName));
            // The main window handed to frmImport has to list the same job IDs in the same order,
            // so the import refreshes it.
            Assert.Equal(jobs.Select(j => j.JobID), UI.Get<ListBox>(UI.Get<frmMain>(imp, "main"), "lstJobs").Items.Cast<DataStruct.ListItem>().Select(i => i.Value));
            Job tower = jobs[1], annex = jobs[0];
            Assert.Equal(new object[] { Day, D(14), 3, 2, 2 },
                new object[] { tower.DateInstalled, tower.DateRemoved, tower.BuildingType.ID, tower.BuildingSize.ID, tower.NumShifts });

            LoggerConnection lc = new LoggerConnection();
            List<DataLogger> logs = lc.GetLoggersForJob(tower.JobID);
            // Shift sign 1 becomes ShiftAdd true and 0 becomes false. The area name is the old
            // AreaType text, Corridor for the second logger even though its area key is 77.
            Assert.Equal(new[] { "00001A2B Lobby Open Office 15 64 32 True 1 2 30", "00001A2C Hall Corridor 20 40 20 False 0 0 0" },
                logs.Select(l => string.Join(" ", l.SerialNumber, l.RoomLocation, l.AreaType.Name, l.Delay, l.ExistingWattage,
                    l.RetrofitWattage, l.ShiftAdd, l.ShiftDays, l.ShiftHours, l.ShiftMinutes)));
            // StartDate keeps only the day of the old start: Day+1 at 08:30 gives Day+1 at
            // midnight. StartUsing and EndUsing keep their times.
            Assert.Equal(new DateTime?[] { D(1), D(1, 8.5), D(10, 17) }, new[] { logs[0].StartDate, logs[0].StartUsing, logs[0].EndUsing });

            // The group takes the first logger's group values; the second logger joins it.
            GroupConnection gc = new GroupConnection();
            int group = gc.GetSavedGroupNames(tower.JobID).Single(g => g.Value == "Group 1").Key;
            // Both loggers point at the one group, although the second logger's own group columns
            // hold other values.
            Assert.All(logs, l => Assert.Equal(group, l.Group.GroupID));
            LoggerGroup g1 = gc.GetGroupInformation(group);
            // Every value comes from the Gr columns of the first logger row: area Atrium despite
            // area key 99, install Day+2, removal Day+9.
            Assert.Equal(new object[] { "North wing", "Atrium", 10, 120, 60, D(2), D(9) },
                new object[] { g1.Location, g1.AreaType.Name, g1.Delay, g1.ExistingWattage, g1.RetrofitWattage, g1.InstallDate, g1.RemovedDate });

            // A reading stamped later than now is moved back a year.
            Func<int, string[]> readings = id => lc.GetReadings(id).Select(r => r.DateAndTime.ToString("yyyy-MM-dd HH:mm ", CultureInfo.InvariantCulture) + r.Light + r.Occupancy).ToArray();
            // yyyy-MM-dd strings sort in date order, so OrderBy places the moved-back reading
            // wherever its date falls among the other two. That third old reading, lights 0 and
            // occupied 1, gives 01.
            Assert.Equal(new[] { "2024-05-07 09:00 11", "2024-05-07 10:00 10", future.AddYears(-1).ToString("yyyy-MM-dd HH:mm ", CultureInfo.InvariantCulture) + "01" }.OrderBy(s => s),
                readings(logs[0].DataLoggerID));
            // The second logger's two rows, at Day+2 09:00 and 09:15.
            Assert.Equal(new[] { "2024-05-08 09:00 00", "2024-05-08 09:15 11" }, readings(logs[1].DataLoggerID));

            List<RateData> rates = new UtilityConnection().GetJobUtilityRateData(tower.JobID);
            // Only the two named slots come through; the (none) slots and their zero rates are
            // left out.
            Assert.Equal(new object[] { "On Peak", 1, 0.1425f, 11.5f, "Off Peak", 3, 0.0675f, 0f },
                rates.SelectMany(r => new object[] { r.RateString, r.RateType, r.ConsumptionRate, r.DemandRate }));
            // A start time arrives as today plus its time of day, and an empty one as
            // DateTime.MinValue. Slot one has no Sunday or Saturday start but has 12:00 on Monday,
            // and slot two has 06:00 on every day.
            Assert.Equal(new[] { DateTime.MinValue, DateTime.Today.AddHours(12), DateTime.MinValue, DateTime.Today.AddHours(6) },
                new[] { rates[0].Sunday, rates[0].Monday, rates[0].Saturday, rates[1].Sunday });

            DataLogger solo = lc.GetLoggersForJob(annex.JobID).Single();
            // Group number 0 in the old row leaves the logger outside any group, shown as GroupID
            // 0.
            Assert.Equal(new object[] { "000000FF", 0, 1 }, new object[] { solo.SerialNumber, solo.Group.GroupID, readings(solo.DataLoggerID).Length });
            // The second old job has no ScheduleTable row, so it gets no rates.
            Assert.Empty(new UtilityConnection().GetJobUtilityRateData(annex.JobID));
        }

        [Fact]
        public void MissingFileEmptyPathAndStopImportNothing()
        {
            // Counts the jobs in the application database after each attempt.
            Func<int> jobs = () => new JobConnection().GetProjectList(1, 1).Count;
            frmImport imp = Open();
            // Cancelling the dialog leaves the source box empty.
            Pick(imp, null);
            Assert.Equal(new[] { "Must give file." }, UI.Answer(() => UI.Click(imp, "btnImport")));
            Pick(imp, old);
            // The path was valid when it was picked. With the file moved away the import cannot
            // open it, and the file is put back for the next part.
            File.Move(old, old + ".gone");
            Assert.Equal(new[] { "Bad File" }, UI.Answer(() => UI.Click(imp, "btnImport")));
            File.Move(old + ".gone", old);
            Assert.Equal(0, jobs());

            // Stop while the first job is being imported: that half-imported job is removed.
            Button stop = UI.Get<Button>(imp, "btnStop");
            // Clicks Stop from inside the message handler, just after the first job's message,
            // while the import is still running. The Visible check stops a second click once the
            // button is hidden.
            Watch(imp, s => { if (s.StartsWith("job:  Acme") && stop.Visible) UI.Click(imp, "btnStop"); });
            Pick(imp, old);
            // Stopping first warns, then asks to delete the half-imported job. The answers OK and
            // Yes let the removal go ahead.
            Assert.Equal(new[] { "Warning – You are cancelling the importing of this database all data will be lost", "Are you sure you want to delete this job?" },
                UI.Answer(() => UI.Click(imp, "btnImport"), "OK", "Yes"));
            Assert.Equal("Canceled", UI.Get<Label>(imp, "lblLoad").Text);
            Assert.False(stop.Visible);
            Assert.Equal(0, jobs());

            // Stop set before the first job is read (too short a moment to click, so through the
            // class under the window): nothing is imported and nothing is asked.
            DL6.DB.Import early = new DL6.DB.Import(old) { stop = true };
            ListBox lst = new ListBox();
            // Unattached bars and a list replace the window's controls, since ImportDB is called
            // without the form.
            Assert.Empty(UI.Answer(() => Assert.False(early.ImportDB(new ProgressBar(), new ProgressBar(), lst))));
            Assert.Empty(lst.Items);
            Assert.Equal(0, jobs());
        }

        [Fact]
        public void ContactButtonsAndLinksHandTheDocumentsBesideTheProgramToTheDesktop()
        {
            frmMain main = new frmMain();
            main.Show();
            UI.Click(main, "btnContact");
            frmContact contact = UI.Open<frmContact>();
            // UI.Opened gathers the targets handed on while the action runs, and six are expected:
            // four buttons and two links.
            string[] opened = UI.Opened(() =>
            {
                foreach (string b in new[] { "btnField", "btnBrochure", "btnInstall", "btnManual" }) UI.Click(contact, b);
                foreach (string l in new[] { "lnkEmail", "lnkPwd" })
                {
                    LinkLabel link = UI.Get<LinkLabel>(contact, l);
                    // LinkLabel has no public way to raise LinkClicked, so its protected
                    // OnLinkClicked is called through reflection with the label's first link.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                }
            }, 6);

            // The documents are looked for in a PDF folder beside the running executable.
            string pdf = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PDF");
            Assert.Equal(new[] { "Data Logger Field Monitoring Form.pdf", "Data Logger.pdf", "LQDM-6 Data Logger Software Suite Instructions.pdf",
                "LQDM-6 Installation Guilde Lines.pdf" }.Select(f => pdf + "/" + f)
                .Concat(new[] { Upload.Upload.gtRegistrationURLcfg + "PwdReset.aspx", "mailto:support@datalogger.example?subject=SyraVik Data Logger Software Suite" }), opened);
            // The four documents must really exist there, not just be named.
            Assert.All(opened.Take(4), f => Assert.True(File.Exists(f)));
        }

        private static frmImport Open()
        {
            // frmImport keeps the frmMain it is given; the first test reads it back as the main
            // field.
            frmImport imp = new frmImport(new frmMain());
            imp.Show();
            return imp;
        }

        /// <summary>
        /// Records each message the import adds, with the two bars' values then, and hands it on.
        /// </summary>
        private static List<string> Watch(frmImport imp, Action<string> on)
        {
            List<string> seen = new List<string>();
            ListBox lst = UI.Get<ListBox>(imp, "lstMsg");
            // Relies on the import selecting each message as it adds it, so this event fires once
            // per message.
            lst.SelectedIndexChanged += delegate
            {
                // Index -1 means the selection was cleared, and there is nothing to record then.
                if (lst.SelectedIndex < 0) return;
                string s = (string)lst.SelectedItem;
                // The bars are read at the moment of the message, which gives the job/logger
                // suffix checked in the first test.
                seen.Add(s + " " + UI.Get<ProgressBar>(imp, "barJobs").Value + "/" + UI.Get<ProgressBar>(imp, "barLoggers").Value);
                // The handler runs after recording, so a Stop it clicks comes after that message
                // in the list.
                on(s);
            };
            return seen;
        }

        /// <summary>
        /// Browse, then choose file in Mono's file dialog (cancel it when file is null).
        /// </summary>
        private static void Pick(frmImport imp, string file)
        {
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            // ShowDialog blocks UI.Click until the dialog closes. The timer ticks every 50 ms
            // inside the dialog's message loop and makes the choice from there.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                    if (dialog == null) return;
                    // Stopped before acting, so the dialog is answered only once.
                    timer.Stop();
                    // The dialog form's owner field holds the FileDialog, whose own non-public
                    // fields hold the controls.
                    object fd = dialog.GetType().GetField("owner", hidden).GetValue(dialog);
                    Func<string, object> field = n => typeof(FileDialog).GetField(n, hidden).GetValue(fd);
                    // With a file, its path is typed into the name box and Open is pressed; with
                    // null, Cancel is pressed instead.
                    if (file != null) ((ComboBox)field("fileNameComboBox")).Text = file;
                    ((Button)field(file != null ? "openSaveButton" : "cancelButton")).PerformClick();
                };
                timer.Start();
                UI.Click(imp, "btnFile");
            }
            // After the dialog closes, the source box holds the picked path, or is empty after a
            // cancel.
            Assert.Equal(file ?? "", UI.Get<TextBox>(imp, "txtSource").Text);
        }

        /// <summary>
        /// Acme/Tower (old key 501): two loggers in group 1 with readings, a schedule with two
        /// rates; Beta/Annex: one logger, no group, no schedule. Serials are numbers (made 8 hex
        /// digits), light/occupancy "1"/"0", shift sign 1 for true.
        /// </summary>
        private void MakeOldDb()
        {
            using (SqliteConnection c = new SqliteConnection("Data Source=" + old + ";Version=3"))
            {
                c.Open();
                // Old job keys are 501 and 502. The trailing zeros fill the global shift columns
                // and Uploaded.
                Table(c, "JobTable", "JobKey, CompanyName, ProjectName, DateSaved, DateInstalled, DateRemoved, BuildingTypeKey, BuildingSizeKey, NumberOfShifts, GlShiftSign, GlShiftDays, GlShiftMinutes, Uploaded",
                    R(501, "Acme", "Tower", Day, Day, D(14), 3, 2, 2, 0, 0, 0, 0),
                    R(502, "Beta", "Annex", Day, D(3), D(5), 1, 1, 1, 0, 0, 0, 0));
                // Serials are stored as integers, so the import has to format them as hex. The
                // second logger row has group values that differ from the first row's, which lets
                // the first test show which row fills the group.
                Table(c, "DataLoggerTable", "JobKey, DataLoggerKey, SerialNumber, RoomLocation, AreaKey, AreaType, Delay, ExistingWattage, RetrofitWattage, StartOfUsedData, EndOfUsedData, ShiftSignUnit, ShiftDays, ShiftHours, ShiftMinutes, "
                    + "GroupNumber, GroupLocation, GrAreaKey, GrAreaType, GrDelay, GrExistingWattage, GrRetrofitWattage, GrStartOfUsedData, GrEndOfUsedData",
                    R(501, 11, 0x1A2B, "Lobby", 2, "Open Office", 15, 64, 32, D(1, 8.5), D(10, 17), 1, 1, 2, 30, 1, "North wing", 99, "Atrium", 10, 120, 60, D(2), D(9)),
                    R(501, 12, 0x1A2C, "Hall", 77, "Corridor", 20, 40, 20, D(1), D(10), 0, 0, 0, 0, 1, null, 1, "Private Office", 5, 1, 1, Day, Day),
                    R(502, 13, 255, "Shop", 1, "Private Office", 0, 50, 25, D(3), D(5), 0, 0, 0, 0, 0, null, 0, "", 0, 0, 0, Day, Day));
                // Lights and Occupied are stored as text, and the third reading carries the future
                // stamp.
                Table(c, "MemoryDataTable", "MemoryDataKey, DataLoggerKey, TimeAndDate, Lights, Occupied",
                    R(1, 11, D(1, 9), "1", "1"), R(2, 11, D(1, 10), "1", "0"), R(3, 11, future, "0", "1"),
                    R(4, 12, D(2, 9), "0", "0"), R(5, 12, D(2, 9.25), "1", "1"), R(6, 13, D(4), "1", "0"));
                Table(c, "ScheduleTable", "JobKey, ScheduleKey, UtilityCompany, RateSchedule, GenerationDate, TableSource, Uploaded",
                    R(501, 7, "Standard Electric", "General Service", Day, "Standard", 0));
                // Rate slot i (0-3): name, consumption, demand (i+1); Sunday..Saturday RateStartTime(i+1), (i+5)..(i+25).
                string[] times = Enumerable.Range(0, 28).Select(k => k % 4 == 1 ? "06:00" : k % 4 == 0 && k > 0 && k < 24 ? "12:00" : null).ToArray();
                // The table has 41 columns: the key, four names, four consumption rates, four
                // demand rates and 28 start times. The 13 values plus the 28 times fill them.
                Table(c, "WinterTable", "ScheduleKey, " + Cols("RateName({0})", 4) + ", " + Cols("Consumption({0})", 4) + ", " + Cols("Demand({0})", 4) + ", " + Cols("RateStartTime({0:00})", 28),
                    R(7, "On Peak", "Off Peak", "(none)", "(none)", 0.1425, 0.0675, 0, 0, 11.5, 0, 0, 0).Concat(times).ToArray());
            }
        }

        private static object[] R(params object[] values) => values;

        /// <summary>
        /// D(1, 8.5) is Day plus one day and eight and a half hours.
        /// </summary>
        private static DateTime D(int days, double hours = 0) => Day.AddDays(days).AddHours(hours);

        /// <summary>
        /// Cols("RateName({0})", 2) gives "[RateName(1)], [RateName(2)]". The brackets are needed
        /// because the names contain parentheses, and {0:00} pads the start-time numbers to two
        /// digits.
        /// </summary>
        private static string Cols(string format, int n) => string.Join(", ", Enumerable.Range(1, n).Select(i => "[" + string.Format(format, i) + "]"));

        /// <summary>
        /// A table with untyped columns and its rows; dates as the text the Jet stand-in keeps.
        /// </summary>
        private static void Table(SqliteConnection c, string name, string columns, params object[][] rows)
        {
            // No column types are declared, so SQLite keeps each value as it was bound.
            using (SqliteCommand cmd = new SqliteCommand("CREATE TABLE " + name + " (" + columns + ")", c)) cmd.ExecuteNonQuery();
            foreach (object[] row in rows)
                using (SqliteCommand cmd = new SqliteCommand("INSERT INTO " + name + " VALUES (" + string.Join(", ", row.Select((v, i) => "@p" + i)) + ")", c))
                {
                    for (int i = 0; i < row.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, row[i] is DateTime ? ((DateTime)row[i]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : row[i] ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                }
        }
    }
}
