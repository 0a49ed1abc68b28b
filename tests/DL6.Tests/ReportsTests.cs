/*
 * Drives the job generation window from start to finish. Each test starts with a fresh database
 * and a TestServer, or with its own HttpListener where the server's answers must be controlled.
 * The tests then click through frmGeneration, frmUpload and the windows they open, using the UI
 * helpers. ReadyJob builds a job that passes the check, and Listed reads the job IDs shown under a
 * chosen radio filter. The upload tests look at the files the server writes under its data folder.
 * The print test reads PDFs from a printer output folder through the pdftotext and pdfinfo tools,
 * run by Run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DB.Client;
using DL6.DBObj;
using DL6.DataStruct;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// Checking, uploading and printing jobs from the reports window.
    /// </summary>
    public class ReportsTests : IDisposable
    {
        /// <summary>
        /// A fixed day, so that logger readings placed at hour offsets fall inside the job's
        /// two-day period in every run.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2025, 9, 1);
        private TestServer server;

        public ReportsTests()
        {
            // xUnit builds a new instance for each test, so each test gets its own freshly reset
            // database and jobs from other tests never show up in the lists.
            TestDb.Fresh();
            server = new TestServer();
        }

        public void Dispose()
        {
            UI.CloseAll();
            server.Dispose();
        }

        /// <summary>
        /// A job with two loggers in a group (the second excluded), a third outside it, and the
        /// standard schedule's rates.
        /// </summary>
        private int ReadyJob()
        {
            // The job runs from Day to Day plus two days, and every logger below uses the same
            // period.
            int job = TestDb.Job("Acme", "Tower", Day, Day.AddDays(2));
            // R1 gets four readings at 8:00, 9:00, 10:30 and 11:00. The span from first to last is
            // 3 hours, matching the "4~3.00" the upload test expects for R1 in report.txt.
            int a = TestDb.Logger(job, "R1", Day, Day.AddDays(2), Day.AddHours(8), Day.AddHours(9), Day.AddHours(10.5), Day.AddHours(11));
            // R2 has one reading and is then resaved through SaveDataLoggerInfo. The upload test
            // expects R2 to be absent from loggers.txt even though it belongs to the group.
            int b = TestDb.Logger(job, "R2", Day, Day.AddDays(2), Day.AddHours(8));
            // R3 stays outside the group and has two readings, an hour apart, which gives the
            // "2~1.00" expected in the report.
            TestDb.Logger(job, "R3", Day, Day.AddDays(2), Day.AddHours(12), Day.AddHours(13));
            LoggerConnection lc = new LoggerConnection();
            lc.SaveDataLoggerInfo(b, "Room R2", 1, 10, 100, 50, Day, Day.AddDays(2), 0, 0, 0, true, true);
            GroupConnection gc = new GroupConnection();
            // The group shares the job's period, and both R1 and R2 are bound to it, so groups.txt
            // on the server should hold exactly one line.
            int group = gc.InsertGroup(job, "East", "East wing", 1, 10, 200, 100, Day, Day.AddDays(2));
            gc.BindLoggersToGroup(new[] { a, b }.ToList(), group);
            UtilityConnection uc = new UtilityConnection();
            // Copies every default rate of schedule 1 into the job. These rates produce the
            // "General Service" text expected in rates.txt.
            foreach (RateData r in uc.GetDefaultUtilityRateData(1))
                uc.InsertJobRate(job, 1, r.RateType, r.ConsumptionRate, r.DemandRate, "00:00", "12:00", "12:00", "12:00", "12:00", "12:00", "00:00");
            return job;
        }

        private static int[] Listed(frmGeneration g, string list)
        {
            // Ticking the radio button refills lstJobs, so the IDs returned follow that filter, in
            // list order.
            UI.Get<RadioButton>(g, list).Checked = true;
            return UI.Get<ListBox>(g, "lstJobs").Items.Cast<ListItem>().Select(i => i.Value).ToArray();
        }

        [Fact]
        public void UploadSendsTheJobAndMovesItBetweenTheLists()
        {
            int job = ReadyJob();
            frmMain main = new frmMain();
            frmGeneration gen = new frmGeneration(main);
            gen.Show();
            // A job that has never been uploaded is listed only under the not-sent filter.
            Assert.Equal(new[] { job }, Listed(gen, "radNotSent"));
            SelectCombo.SelectValue(UI.Get<ListBox>(gen, "lstJobs"), job);
            UI.Click(gen, "btnCheck");
            // With nothing to mend, the check fills lstProblems with a single plain message
            // instead of error entries.
            Assert.Equal(new object[] { "The job is ready to upload." }, UI.Get<ListBox>(gen, "lstProblems").Items.Cast<object>());

            UI.Click(gen, "btnUpload");
            frmUpload upload = UI.Open<frmUpload>();
            UI.Click(upload, "btnUpload");
            // The progress label is expected to report success only after every upload step has
            // been answered.
            Assert.StartsWith("Sent all data.", UI.Get<Label>(upload, "lblProgress").Text);
            Job sent = new JobConnection().GetJobInfo(job);
            // A nonzero ServerJobID is what takes the job off the not-sent and changed lists while
            // leaving it under all.
            Assert.NotEqual(0, sent.ServerJobID);
            Assert.Empty(Listed(gen, "radNotSent"));
            Assert.Empty(Listed(gen, "radChanged"));
            Assert.Equal(new[] { job }, Listed(gen, "radAll"));

            // The server stores each uploaded job in a folder named after the ServerJobID it
            // handed back.
            string folder = Path.Combine(server.Data, "jobs", sent.ServerJobID.ToString());
            string[] loggers = File.ReadAllLines(Path.Combine(folder, "loggers.txt"));
            // Two lines, for R1 and R3, because R2 is left out.
            Assert.Equal(2, loggers.Length);
            Assert.Contains(loggers, l => l.Contains("~R1~Room R1~"));
            Assert.DoesNotContain(loggers, l => l.Contains("~R2~"));
            Assert.Single(File.ReadAllLines(Path.Combine(folder, "groups.txt")));
            Assert.Contains("General Service", File.ReadAllText(Path.Combine(folder, "rates.txt")));
            string[] report = File.ReadAllLines(Path.Combine(folder, "report.txt"));
            Assert.Contains("R1~Room R1~4~3.00~0.00~3.00", report);
            Assert.Contains("R3~Room R3~2~1.00~0.00~1.00", report);

            // The reports page opens on the desktop and shows the uploaded job.
            upload.Close();
            // UI.Opened collects the pages opened while the click runs, and exactly one page is
            // expected.
            string page = UI.Opened(() => UI.Click(gen, "btnReports"), 1).Single();
            Assert.StartsWith(server.Url + "Reports.aspx?data=", page);
            // Fetching the page checks that the server renders R1's row from the uploaded report
            // data.
            Assert.Contains("<td>R1</td><td>Room R1</td><td>4</td>", new System.Net.WebClient().DownloadString(page));

            // The pause of just over a second puts the edit below in a later second than the
            // upload.
            Thread.Sleep(1100);
            frmJob edit = new frmJob(job, main);
            edit.Show();
            UI.Get<ComboBox>(edit, "ddlNumShifts").SelectedIndex = 1;
            // UI.Answer dismisses the message box that saving raises, so the click does not block.
            UI.Answer(() => UI.Click(edit, "btnSaveJob"));
            // Changing the shift count after an upload is expected to move the job under the
            // changed filter.
            Assert.Equal(new[] { job }, Listed(gen, "radChanged"));
        }

        [Fact]
        public void UploadStopsAtTheStepTheServerRefusesAndLetsTheUserRetry()
        {
            int job = ReadyJob();
            frmGeneration gen = new frmGeneration(new frmMain());
            gen.Show();
            // This local listener hides the class's server field and answers the upload requests
            // itself on a fixed local port.
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:18087/");
            server.Start();
            // Points Upload's static server address at this listener. The address stays set after
            // this test ends.
            Upload.Upload.gtURLToASPPages = "http://127.0.0.1:18087/";
            string refused = null;
            // Each request gets an "NG" reply when its raw URL contains the fragment currently
            // held in refused, and an "OK" reply otherwise. This lets one step at a time be
            // refused.
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once the listener is closed in the finally block, and the
                    // catch ends the thread.
                    try { ctx = server.GetContext(); } catch (Exception) { return; }
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(ctx.Request.RawUrl.Contains(refused) ? "NG~refused" : "OK~7~accepted here");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            try
            {
                // Each pair holds a URL fragment to refuse and the message the user should then
                // see. The steps are run one at a time, so each upload runs up to the refused
                // step.
                var steps = new[] { new[] { "command=12", "Could not submit job data." }, new[] { "command=13", "Error sending groups" },
                    new[] { "command=15", "Error sending logger data" }, new[] { "command=17", "Error sending rates" },
                    new[] { "ProduceTheReportASP", "Could not create the report." } };
                foreach (string[] step in steps)
                {
                    // The listener thread reads refused, so it must be set before the new upload
                    // window sends anything.
                    refused = step[0];
                    frmUpload upload = new frmUpload(job, gen);
                    upload.Show();
                    // The step's error must be the only message box. No later step may run or
                    // report success once one has been refused.
                    Assert.Equal(new[] { step[1] }, UI.Answer(() => UI.Click(upload, "btnUpload")));
                    // The upload button is enabled again so the user can retry, and ServerJobID
                    // stays 0, so the job is not marked as sent.
                    Assert.True(UI.Get<Button>(upload, "btnUpload").Enabled);
                    Assert.Equal(0, new JobConnection().GetJobInfo(job).ServerJobID);
                    upload.Close();
                }
            }
            finally
            {
                // Closing the listener makes the pending GetContext throw, which ends the
                // responder thread.
                server.Close();
            }
        }

        [Fact]
        public void CheckListsTheProblemsAndOpensTheWindowsThatMendThem()
        {
            // A job with no loggers and no rates.
            int job = TestDb.Job("Acme", "Loose", Day, Day.AddDays(1));
            frmGeneration gen = new frmGeneration(new frmMain());
            gen.Show();
            SelectCombo.SelectValue(UI.Get<ListBox>(gen, "lstJobs"), job);
            // Upload refuses a job that has neither loggers nor rates, and never opens the upload
            // window.
            Assert.Equal(new[] { "A job needs at least one logger and a utility rate before it can be uploaded." },
                UI.Answer(() => UI.Click(gen, "btnUpload")));
            Assert.Null(UI.Open<frmUpload>());

            // Logger L9 covers one day before to three days after, while the job covers only Day
            // to Day plus one, so L9 uses data outside the installation period.
            TestDb.Logger(job, "L9", Day.AddDays(-1), Day.AddDays(3), Day.AddHours(2));
            UI.Click(gen, "btnCheck");
            ListBox problems = UI.Get<ListBox>(gen, "lstProblems");
            JobError[] found = problems.Items.Cast<JobError>().ToArray();
            // Four problems are listed in this window order. Each JobError carries the window that
            // can mend it.
            Assert.Equal(new[] { ErrorWin.RateWin, ErrorWin.LogWin, ErrorWin.JobWin, ErrorWin.JobWin }, found.Select(p => p.Window).ToArray());
            Assert.Equal("Logger L9 is set to use data outside the job's installation period.", found[1].Message);

            // Selects a problem and calls the private double-click handler through reflection,
            // just as a double-click on the list would.
            Action<int> open = i =>
            {
                problems.SelectedIndex = i;
                typeof(frmGeneration).GetMethod("lstProblems_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(gen, new object[] { problems, EventArgs.Empty });
            };
            open(0);
            Assert.NotNull(UI.Open<frmJobRates>());
            open(1);
            // The logger window opens with the problem logger, the only one, already selected.
            Assert.Equal(0, UI.Get<ListBox>(UI.Open<frmLogger>(), "lstLoggers").SelectedIndex);
            open(2);
            Assert.NotNull(UI.Open<frmJob>());
        }

        [Fact]
        public void PrintsTheAuditSummaryToThePdfPrinter()
        {
            // The PDF printer stand-in (CUPS with cups-pdf) is set up by .ci/run.
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(pdfs);
            foreach (string f in Directory.GetFiles(pdfs)) File.Delete(f);
            int job = ReadyJob();
            frmGeneration gen = new frmGeneration(new frmMain());
            gen.Show();
            SelectCombo.SelectValue(UI.Get<ListBox>(gen, "lstJobs"), job);
            // The first print runs without the summary box and must raise exactly one message box.
            // The second print turns the summary on.
            UI.Get<CheckBox>(gen, "chkSummary").Checked = false;
            Assert.Single(UI.Answer(() => UI.Click(gen, "btnPrint")));
            string plain = WaitForPdf(pdfs, 1);
            UI.Get<CheckBox>(gen, "chkSummary").Checked = true;
            UI.Answer(() => UI.Click(gen, "btnPrint"));
            string summary = WaitForPdf(pdfs, 2);

            Assert.Contains("Job Audit Data Summary", Run("pdftotext", plain + " -"));
            Assert.Contains("Tower", Run("pdftotext", plain + " -"));
            // The print without the summary fits on one page. The summary version runs to two
            // pages and includes the ungrouped logger R3.
            Assert.Matches(@"Pages:\s+1\n", Run("pdfinfo", plain));
            Assert.Contains("R3", Run("pdftotext", summary + " -"));
            Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", summary));
        }

        private static string WaitForPdf(string folder, int count)
        {
            // Polls up to 100 times at 100 ms, about 10 seconds, for at least count PDF files.
            // After a timeout it still goes on with whatever files exist.
            for (int i = 0; i < 100 && Directory.GetFiles(folder, "*.pdf").Length < count; i++) Thread.Sleep(100);
            Thread.Sleep(500);
            // Returns the most recently written PDF. Last throws if the folder has no PDF at all.
            return Directory.GetFiles(folder, "*.pdf").OrderBy(File.GetLastWriteTime).Last();
        }

        private static string Run(string exe, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, so a tool that fills the pipe
            // cannot block while the test waits for it to exit.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
