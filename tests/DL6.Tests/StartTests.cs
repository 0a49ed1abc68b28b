/*
 * Exercises sign-in, the main window's job list, and creating, renaming and deleting jobs through
 * the WinForms windows. Each test starts from a fresh database and a TestServer. Controls are
 * found by name through the UI helpers. Results are checked both in the windows and through
 * JobConnection and LoggerConnection queries. Main shows a frmMain that the job windows take as
 * their owner, so its job list can be checked after saves and deletes.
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
    /// Sign-in, the job list and keeping jobs, through the windows.
    /// </summary>
    public class StartTests : IDisposable
    {
        private TestServer server;

        public StartTests()
        {
            TestDb.Fresh();
            server = new TestServer();
        }

        public void Dispose()
        {
            UI.CloseAll();
            server.Dispose();
        }

        private frmMain Main()
        {
            frmMain main = new frmMain();
            main.Show();
            return main;
        }

        [Fact]
        public void SignInFillsTheContractorAndRefusesEmptyOrWrongPasswords()
        {
            // The contractor and the attempt counter are static, so the key is cleared first and
            // the counter is read as a baseline. This stops earlier tests from affecting the
            // checks.
            Upload.Upload.tyContractor.Key = null;
            int attempts = Upload.Upload.giLoginAttempt;
            frmSplash splash = new frmSplash();
            splash.Show();
            UI.Get<TextBox>(splash, "txtUser").Text = "demo";
            UI.Click(splash, "btnLogin");
            Assert.Equal("Enter your user name and password.", UI.Get<Label>(splash, "lblMessage").Text);
            // An empty password is refused before any sign-in attempt, so the counter stays
            // unchanged.
            Assert.Equal(attempts, Upload.Upload.giLoginAttempt);

            UI.Get<TextBox>(splash, "txtPassword").Text = "wrong";
            UI.Click(splash, "btnLogin");
            // A wrong password counts as exactly one attempt and leaves the contractor key unset,
            // so the main window never opens.
            Assert.Equal(attempts + 1, Upload.Upload.giLoginAttempt);
            Assert.Contains("wrong password", UI.Get<Label>(splash, "lblMessage").Text);
            Assert.Null(Upload.Upload.tyContractor.Key);
            Assert.Null(UI.Open<frmMain>());

            UI.Get<TextBox>(splash, "txtPassword").Text = "demo123";
            UI.Click(splash, "btnLogin");
            // A correct password fills the static contractor with the account's key and company
            // name.
            Assert.Equal("1001", Upload.Upload.tyContractor.Key);
            Assert.Equal("Demo Lighting", Upload.Upload.tyContractor.Company);
            frmMain main = UI.Open<frmMain>();
            Assert.NotNull(main);
            // The splash screen is only hidden while the main window is open. Closing the main
            // window disposes it.
            Assert.False(splash.Visible);
            main.Close();
            Assert.True(splash.IsDisposed);
        }

        [Fact]
        public void JobListFollowsTheChosenSort()
        {
            // Each job leads on a different field. By company name the order is g, a, b. By
            // project name it is a, b, g. By install date it is b, a, g. By removal date it is g,
            // a, b.
            int a = TestDb.Job("Beta", "Alpha", new DateTime(2025, 1, 1), new DateTime(2025, 3, 1));
            int g = TestDb.Job("Alpha", "Gamma", new DateTime(2025, 2, 1), new DateTime(2025, 2, 15));
            int b = TestDb.Job("Gamma", "Beta", new DateTime(2024, 12, 1), new DateTime(2025, 4, 1));
            frmMain main = Main();
            ComboBox sort = UI.Get<ComboBox>(main, "ddlSort");
            // Reads the job IDs in the order lstJobs shows them. Each change of the sort is
            // expected to reorder the list.
            Func<int[]> order = () => UI.Get<ListBox>(main, "lstJobs").Items.Cast<ListItem>().Select(i => i.Value).ToArray();
            Assert.Equal(new[] { g, a, b }, order());
            sort.SelectedIndex = 1;
            Assert.Equal(new[] { a, b, g }, order());
            sort.SelectedIndex = 2;
            Assert.Equal(new[] { g, a, b }, order());
            sort.SelectedIndex = 3;
            Assert.Equal(new[] { b, a, g }, order());
        }

        [Fact]
        public void NewJobsForATypedAndAPickedCompanyThenEditAndSave()
        {
            frmMain main = Main();
            // Company ID 0 opens the job window with no company chosen, so the company is typed
            // into the combo box.
            frmJob job = new frmJob(main, 0);
            job.Show();
            UI.Get<ComboBox>(job, "ddlCompanyName").Text = "Acme";
            UI.Get<TextBox>(job, "txtProject").Text = "Tower";
            // Index 1 is saved as NumShifts 2, as the assertion below shows.
            UI.Get<ComboBox>(job, "ddlNumShifts").SelectedIndex = 1;
            UI.Get<DateTimePicker>(job, "dtJobDateInstalled").Value = new DateTime(2025, 3, 1, 10, 0, 0);
            // The removal time is set an hour before installation on the same day. The save still
            // succeeds, and the stored removal date comes back as midnight of that day.
            UI.Get<DateTimePicker>(job, "dtJobDateRemoved").Value = new DateTime(2025, 3, 1, 9, 0, 0);
            Assert.Equal(new[] { "Saved." }, UI.Answer(() => UI.Click(job, "btnSaveJob")));
            Job tower = new JobConnection().GetProjectList(1, 1).Single();
            Assert.Equal("Acme", tower.CompanyName);
            Assert.Equal(2, tower.NumShifts);
            Assert.Equal(new DateTime(2025, 3, 1), tower.DateRemoved);
            // Saving refreshes the owner window's job list so that it includes the new job.
            Assert.Contains(UI.Get<ListBox>(main, "lstJobs").Items.Cast<ListItem>(), i => i.Value == tower.JobID);

            // The rename window edits the company itself, so every job of that company gets the
            // new name in its description.
            UI.Click(job, "btnRenameCompany");
            frmCorrectCompany company = UI.Open<frmCorrectCompany>();
            Assert.Equal("Acme", UI.Get<Label>(company, "lblOldName").Text);
            UI.Get<TextBox>(company, "txtNewName").Text = "Acme Corp";
            UI.Click(company, "btnSave");
            Assert.Equal("Acme Corp - Tower", new JobConnection().GetJobDesc(tower.JobID));

            // Passing the saved job's company ID preselects that company, so the second job is
            // stored under the same CompanyID.
            frmJob second = new frmJob(main, tower.CompanyID);
            second.Show();
            UI.Get<TextBox>(second, "txtProject").Text = "Annex";
            UI.Get<ComboBox>(second, "ddlNumShifts").SelectedIndex = 0;
            UI.Get<DateTimePicker>(second, "dtJobDateRemoved").Value = DateTime.Today.AddDays(7);
            Assert.Equal(new[] { "Saved." }, UI.Answer(() => UI.Click(second, "btnSaveJob")));
            Assert.Equal(tower.CompanyID, new JobConnection().GetProjectList(1, 1).Single(j => j.ProjectName == "Annex").CompanyID);

            frmJob edit = new frmJob(tower.JobID, main);
            edit.Show();
            // An existing job shows its project as a label, not as an editable text box.
            Assert.Equal("Tower", UI.Get<Label>(edit, "lblProject").Text);
            SelectCombo.SelectValue(UI.Get<ComboBox>(edit, "ddlBuildingType"), 3);
            // Index 2 is stored as NumShifts 3.
            UI.Get<ComboBox>(edit, "ddlNumShifts").SelectedIndex = 2;
            Assert.Equal(new[] { "Saved." }, UI.Answer(() => UI.Click(edit, "btnSaveJob")));
            Job saved = new JobConnection().GetJobInfo(tower.JobID);
            Assert.Equal(3, saved.BuildingType.ID);
            Assert.Equal(3, saved.NumShifts);
        }

        [Fact]
        public void RenameProjectAndCompanyRefuseDuplicates()
        {
            int tower = TestDb.Job("Acme", "Tower", new DateTime(2025, 1, 1), new DateTime(2025, 2, 1));
            TestDb.Job("Acme", "Annex", new DateTime(2025, 1, 1), new DateTime(2025, 2, 1));
            TestDb.Job("Beta", "Other", new DateTime(2025, 1, 1), new DateTime(2025, 2, 1));
            frmJob job = new frmJob(tower, Main());
            job.Show();

            UI.Click(job, "btnRenameJob");
            frmCorrectProject project = UI.Open<frmCorrectProject>();
            UI.Get<TextBox>(project, "txtNewName").Text = "Annex";
            // A project name already used by another job of the same company is refused, and the
            // rename window stays open.
            Assert.Equal(new[] { "Duplicate name." }, UI.Answer(() => UI.Click(project, "btnSave")));
            UI.Get<TextBox>(project, "txtNewName").Text = "Plaza";
            UI.Click(project, "btnSave");
            // A valid name closes the rename window and updates the owning job window's label at
            // once.
            Assert.True(project.IsDisposed);
            Assert.Equal("Plaza", UI.Get<Label>(job, "lblProject").Text);

            UI.Click(job, "btnRenameCompany");
            frmCorrectCompany company = UI.Open<frmCorrectCompany>();
            Assert.Equal("Acme", UI.Get<Label>(company, "lblOldName").Text);
            // An empty company name and the name of a different existing company are both refused
            // before the rename goes through.
            Assert.Equal(new[] { "Must give name." }, UI.Answer(() => UI.Click(company, "btnSave")));
            UI.Get<TextBox>(company, "txtNewName").Text = "Beta";
            Assert.Equal(new[] { "Duplicate name." }, UI.Answer(() => UI.Click(company, "btnSave")));
            UI.Get<TextBox>(company, "txtNewName").Text = "Acme Corp";
            UI.Click(company, "btnSave");
            Assert.True(company.IsDisposed);
            Assert.Equal("Acme Corp", UI.Get<Label>(job, "lblCompany").Text);
            // The job description joins company and project as "company - project".
            Assert.Equal("Acme Corp - Plaza", new JobConnection().GetJobDesc(tower));
        }

        [Fact]
        public void DeleteAsksFirstAndRemovesTheJobWithItsLoggers()
        {
            DateTime day = new DateTime(2025, 6, 1);
            int plain = TestDb.Job("Acme", "Plain", day, day.AddDays(1));
            int logged = TestDb.Job("Acme", "Logged", day, day.AddDays(1));
            // E0 has no readings and E1 has one. One logger with data is enough for the stronger
            // warning.
            TestDb.Logger(logged, "E0", day, day.AddDays(1));
            int read = TestDb.Logger(logged, "E1", day, day.AddDays(1), day.AddHours(2));
            frmMain main = Main();

            frmJob job = new frmJob(plain, main);
            job.Show();
            // Answering No keeps the job and leaves its window open.
            Assert.Equal(new[] { "Are you sure you want to delete this job?" }, UI.Answer(() => UI.Click(job, "btnDeleteJob"), "No"));
            Assert.False(job.IsDisposed);
            UI.Answer(() => UI.Click(job, "btnDeleteJob"), "Yes");
            Assert.True(job.IsDisposed);

            job = new frmJob(logged, main);
            job.Show();
            // A job whose loggers hold data gets a different confirmation text. Answering Yes
            // still deletes it.
            Assert.Equal(new[] { "This job has data loaded from data loggers.  Are you sure you want to delete it?" },
                UI.Answer(() => UI.Click(job, "btnDeleteJob"), "Yes"));
            // Both jobs are gone, and the job's loggers and their readings are deleted with it.
            // The main list is empty.
            Assert.Empty(new JobConnection().GetProjectList(1, 1));
            Assert.Empty(new LoggerConnection().GetLoggersForJob(logged));
            Assert.Empty(new LoggerConnection().GetReadings(read));
            Assert.Empty(UI.Get<ListBox>(main, "lstJobs").Items);
        }
    }
}
