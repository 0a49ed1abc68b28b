/*
 * TestLoggers starts the DL6Logger program under mono with a device folder and two sample files.
 * It polls until DataLoggerUtils finds two devices, and Dispose kills the program and removes the
 * folder. Each LoggerTests test resets the database and attaches fresh loggers before it drives
 * the device layer, the utilities window, the download windows or the logger window. Results are
 * checked through LoggerConnection and JobConnection.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DB.Client;
using DB.ServerAdmin;
using DL6.DBObj;
using DL6.DataStruct;
using DL6_USB;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// The two sample loggers of the logger stand-in, attached under the tests' device folder.
    /// </summary>
    internal class TestLoggers : IDisposable
    {
        /// <summary>
        /// The folder where the DL6Logger program puts its loggers and the device layer finds them.
        /// </summary>
        public const string Folder = "/tmp/dl6devices-test";
        private Process process;

        public TestLoggers()
        {
            // Device folders left by an earlier run would show up as extra loggers.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            // Goes five levels up from TestDb.Dir to reach the stubs folder.
            string stub = Path.GetFullPath(Path.Combine(TestDb.Dir, "../../../../../stubs/DL6Logger"));
            // The paths are quoted so spaces in them stay inside one argument.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + stub + "/bin/Debug/net48/DL6Logger.exe\" " + Folder + " \""
                + stub + "/samples/00060101.txt\" \"" + stub + "/samples/00060102.txt\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is redirected and read with an empty handler, so the program never stalls on
            // a full pipe.
            process.OutputDataReceived += delegate { };
            process.BeginOutputReadLine();
            // Polls every 100 ms, at most 100 times, until both loggers are found. The constructor
            // returns even if they never are.
            for (int i = 0; i < 100 && new DataLoggerUtils().FindDevices().Count < 2; i++) Thread.Sleep(100);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// Job dates that enclose the first sample logger's own install and removal times.
        /// </summary>
        private static readonly DateTime Install = new DateTime(2026, 12, 7), Removal = new DateTime(2026, 12, 11);
        private TestLoggers attached;

        public LoggerTests()
        {
            TestDb.Fresh();
            attached = new TestLoggers();
        }

        public void Dispose()
        {
            UI.CloseAll();
            attached.Dispose();
        }

        [Fact]
        public void DeviceLayerFindsAndReadsTheAttachedLoggers()
        {
            DataLoggerUtils utils = new DataLoggerUtils();
            Assert.Equal(new[] { "00060101", "00060102" }, utils.FindDevices().Select(d => d.deviceSN));
            TimeSpan drift = DateTime.Parse(utils.ReadLoggerTime("00060102")) - DateTime.Now;
            // The second sample's clock runs about 3700 seconds behind the PC; five seconds either
            // side covers the time the read takes.
            Assert.InRange(drift.TotalSeconds, -3700 - 5, -3700 + 5);
            Assert.Equal(3.45, utils.ReadBatteryVoltage("00060101"), 3);
            Assert.Equal(new DateTime(2026, 12, 7, 8, 30, 0), DateTime.Parse(utils.ReadInstallDate("00060101")));
            Assert.Equal(new DateTime(2026, 12, 9, 17, 30, 0), DateTime.Parse(utils.ReadRemovalDate("00060101")));
            LoggerData[] records = utils.ReadLoggerRecords("00060101").Select(l => new LoggerData(l)).ToArray();
            // The first sample holds 225 records, and none of them carries an error.
            Assert.Equal(225, records.Length);
            Assert.All(records, r => Assert.Equal(0, r.Error));
            Assert.Equal(new DateTime(2026, 12, 7, 9, 0, 0), records[0].DateAndTime);
            // An unknown serial gives an empty time rather than an exception.
            Assert.Equal("", utils.ReadLoggerTime("00069999"));

            frmUtilities utilities = new frmUtilities();
            utilities.Show();
            ListBox list = UI.Get<ListBox>(utilities, "lstLoggers");
            // Erase with nothing selected only asks for a selection.
            Assert.Equal(new[] { "Select the loggers to erase." }, UI.Answer(() => UI.Click(utilities, "btnErase")));
            list.SelectedIndex = 1;
            UI.Click(utilities, "btnSetTime");
            // Set Time on the second logger brings its clock to within five seconds of the PC.
            Assert.InRange((DateTime.Parse(utils.ReadLoggerTime("00060102")) - DateTime.Now).TotalSeconds, -5, 5);
            list.SelectedIndex = 0;
            // Erase asks one question; once it is answered Yes, the first logger has no records
            // left.
            Assert.Single(UI.Answer(() => UI.Click(utilities, "btnErase"), "Yes"));
            Assert.Empty(utils.ReadLoggerRecords("00060101"));

            // a logger that never answers is listed with no clock, and the others after it still are
            string silent = Path.Combine(TestLoggers.Folder, "00060100");
            Directory.CreateDirectory(silent);
            // mkfifo makes cmd and rsp as pipes with no process behind them, so a request to this
            // serial gets no reply.
            Process.Start("mkfifo", silent + "/cmd " + silent + "/rsp").WaitForExit();
            UI.Click(utilities, "btnRefresh");
            // The silent logger is listed first in serial order, with the two answering ones after
            // it.
            Assert.Equal(new[] { "00060100", "00060101", "00060102" }, list.Items.Cast<string>().Select(i => i.Substring(0, 8)));
            Assert.StartsWith("00060100    logger     PC", (string)list.Items[0]);
            Assert.Equal("Found 3 loggers", UI.Get<Label>(utilities, "lblCount").Text);
        }

        [Fact]
        public void DownloadSavesAFoundLoggerWithItsReadingsAndUsedDates()
        {
            int job = TestDb.Job("Acme", "Tower", Install, Removal);
            frmLogger loggers = new frmLogger(job);
            loggers.Show();
            UI.Click(loggers, "btnDownload");
            frmDownload down = UI.Open<frmDownload>();
            ComboBox serials = UI.Get<ComboBox>(down, "ddlSerial");
            // Only loggers not yet in the job are offered.
            Assert.Equal(new object[] { "00060101", "00060102" }, serials.Items.Cast<object>());
            // Choosing one that is not in the job says so, and the status still reads OK.
            Assert.Equal(new[] { "Logger is not in this job.  Please add all needed data for it." }, UI.Answer(() => serials.SelectedIndex = 0));
            Assert.Equal("OK", UI.Get<Label>(down, "lblStatus").Text);

            // Saving without a room location is refused.
            Assert.Equal(new[] { "Please give room location" }, UI.Answer(() => down.SaveData()));
            UI.Get<TextBox>(down, "txtDownloadRoomLocation").Text = "Office 12";
            UI.Get<ComboBox>(down, "ddlArea").SelectedIndex = 0;
            Assert.Empty(UI.Answer(() => UI.Click(down, "btnView")));
            // View opens the data window, Save there opens the dates window, and Yes accepts the
            // dates.
            Form data = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "frmDownloadData");
            UI.Click(data, "btnSave");
            Form dates = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "frmDataDates");
            UI.Click(dates, "btnYes");

            DataLogger saved = new LoggerConnection().GetLoggersForJob(job).Single();
            Assert.Equal("00060101", saved.SerialNumber);
            // The used dates are the first and last reading times, 09:00 and 17:00, not the
            // logger's removal time of 17:30.
            Assert.Equal(new DateTime(2026, 12, 7, 9, 0, 0), saved.StartUsing);
            Assert.Equal(new DateTime(2026, 12, 9, 17, 0, 0), saved.EndUsing);
            Assert.Equal(225, new LoggerConnection().GetReadings(saved.DataLoggerID).Count);
            // The saved serial leaves the choice list and joins the logger window's list.
            Assert.Equal(new object[] { "00060102" }, serials.Items.Cast<object>());
            Assert.Single(UI.Get<ListBox>(loggers, "lstLoggers").Items);
        }

        [Fact]
        public void DownloadThatCannotBeStoredShowsTheErrorAndAsksNoDates()
        {
            int job = TestDb.Job("Acme", "Tower", Install, Removal);
            frmDownload down = new frmDownload(job);
            down.Show();
            UI.Answer(() => UI.Get<ComboBox>(down, "ddlSerial").SelectedIndex = 0);
            UI.Get<TextBox>(down, "txtDownloadRoomLocation").Text = "Office 12";
            UI.Get<ComboBox>(down, "ddlArea").SelectedIndex = 0;
            UI.Click(down, "btnView");
            Form data = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "frmDownloadData");
            // The readings table is dropped after the data window opens, so its Save cannot store
            // the readings.
            using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(TestDb.Dir, "App_Data", "dlssdb.mdb")))
            {
                c.Open();
                new Mono.Data.Sqlite.SqliteCommand("DROP TABLE MemoryDataTable", c).ExecuteNonQuery();
            }
            UI.Click(data, "btnSave");
            // The failure shows in the data window, and the dates window never opens.
            Assert.Equal("Error:  Error", UI.Get<Label>(data, "lblError").Text);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "frmDataDates");
        }

        [Fact]
        public void LoggerWindowEditsAddsDeletesAndResetsTheJob()
        {
            DateTime day = new DateTime(2025, 5, 1);
            int job = TestDb.Job("Acme", "Tower", day.AddDays(-10), day.AddDays(10));
            // A1 reads from 06:00 to 30 hours later, and A2 from 08:00 to two days later.
            TestDb.Logger(job, "A1", day, day.AddDays(3), day.AddHours(6), day.AddHours(30));
            TestDb.Logger(job, "A2", day, day.AddDays(3), day.AddHours(8), day.AddDays(2));
            frmLogger form = new frmLogger(job);
            form.Show();
            ListBox list = UI.Get<ListBox>(form, "lstLoggers");
            LoggerConnection lc = new LoggerConnection();

            list.SelectedIndex = 0;
            UI.Get<TextBox>(form, "txtLocation").Text = "Hall";
            UI.Get<CheckBox>(form, "chkExclude").Checked = true;
            UI.Click(form, "btnSave");
            DataLogger a1 = lc.GetLoggersForJob(job).First();
            Assert.Equal("Hall", a1.RoomLocation);
            Assert.True(a1.Exclude);
            // Saving keeps the edited logger selected.
            Assert.Equal(0, list.SelectedIndex);

            UI.Get<TextBox>(form, "txtSerial").Text = "A2";
            // A serial already in the job is refused, while a new one is added at the end and
            // selected.
            Assert.Equal(new[] { "Logger A2 is already in this job." }, UI.Answer(() => UI.Click(form, "btnAdd")));
            UI.Get<TextBox>(form, "txtSerial").Text = "A3";
            UI.Click(form, "btnAdd");
            Assert.Equal(new[] { "A1", "A2", "A3" }, lc.GetLoggersForJob(job).Select(l => l.SerialNumber));
            Assert.Equal(2, list.SelectedIndex);

            UI.Get<ComboBox>(form, "ddlDelay").Text = "20";
            // Delay All copies the box's 20 to every logger in the job, the new A3 included.
            UI.Click(form, "btnDelayAll");
            Assert.All(lc.GetLoggersForJob(job), l => Assert.Equal(20, l.Delay));

            // Resetting sets the job's dates to the earliest first reading (A1 at 06:00) and the
            // latest last reading (A2 at two days), and sets each logger's used start to its first
            // reading.
            UI.Click(form, "btnResetDates");
            Job reset = new JobConnection().GetJobInfo(job);
            Assert.Equal(day.AddHours(6), reset.DateInstalled);
            Assert.Equal(day.AddDays(2), reset.DateRemoved);
            Assert.Equal(day.AddHours(8), lc.GetLoggersForJob(job)[1].StartUsing);

            list.SelectedIndex = 1;
            // Deletes the readings of the selected A2 only.
            UI.Click(form, "btnDeleteReadings");
            Assert.Empty(lc.GetReadings(lc.GetLoggersForJob(job)[1].DataLoggerID));
            list.SelectedIndex = 0;
            // Answering No keeps all three loggers; answering Yes removes the selected A1.
            Assert.Single(UI.Answer(() => UI.Click(form, "btnDelete"), "No"));
            Assert.Equal(3, list.Items.Count);
            Assert.Single(UI.Answer(() => UI.Click(form, "btnDelete"), "Yes"));
            Assert.Equal(new[] { "A2", "A3" }, lc.GetLoggersForJob(job).Select(l => l.SerialNumber));
        }
    }
}
