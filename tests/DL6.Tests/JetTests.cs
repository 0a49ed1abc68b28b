/*
 * Runs the data classes on a freshly reset database to check the statement forms they depend on.
 * These are parameter binding, deletes refused while a type is in use, finding a newly inserted
 * job, dates kept without times, shifted reading windows, the one-year limit, date ranges limited
 * to one job, the stored exclude flag and failures written to the error log. Results are read back
 * through the same classes; only the last test reaches past them, to drop a table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DB.Client;
using DL6.DBObj;
using Mono.Data.Sqlite;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// The Jet forms that the data classes rely on, run through those classes on the SQLite
    /// stand-in.
    /// </summary>
    public class JetTests
    {
        public JetTests()
        {
            TestDb.Fresh();
        }

        [Fact]
        public void ParametersBindByPositionAndByBracketedName()
        {
            ObjectDB db = new ObjectDB();
            db.CreateBuildingType("Laboratory", "LB");
            BuildingType lab = db.GetBuildingTypes().Single(t => t.Name == "Laboratory");
            Assert.Equal("LB", lab.code);
            Assert.False(lab.Fixed);
            // DupCode reports a clash when a row other than the given ID holds the code. ID 0
            // matches no row, so LB counts as taken; with the lab's own ID it does not.
            Assert.True(db.DupCode("LB", 0));
            Assert.False(db.DupCode("LB", lab.ID));

            db.UpdateBuildingType(lab.ID, "Lab", "LA");
            // The update is checked by ID, so the row was changed in place rather than added.
            Assert.Contains(db.GetBuildingTypes(), t => t.ID == lab.ID && t.Name == "Lab" && t.code == "LA");

            db.CreateAreaType("Kitchen", "KI");
            AreaType kitchen = db.GetAreaTypes().Single(a => a.Name == "Kitchen");
            // The lookup by name ignores case, and null gives 0.
            Assert.Equal(kitchen.ID, db.GetAreaTypeID("kitchen"));
            Assert.Equal(0, db.GetAreaTypeID(null));

            // A logger's install and removal dates may be left out.
            int job = TestDb.Job("Acme", "Open", new DateTime(2025, 1, 1), new DateTime(2025, 2, 1));
            // Null install and removal dates still insert, and the call returns a positive new ID.
            Assert.True(new LoggerConnection().InsertLogger(job, "N1", "Hall", 1, 0, 100, 50, null, null, 0, 0, 0, true, new DateTime(2025, 1, 1), new DateTime(2025, 2, 1)) > 0);
            // ValidateAreaCode answers the other way round from DupCode: false when another row
            // holds the code, true for the row that owns it.
            Assert.False(db.ValidateAreaCode("KI", 0));
            Assert.True(db.ValidateAreaCode("KI", kitchen.ID));
        }

        [Fact]
        public void DeleteStarRemovesOnlyATypeNothingUses()
        {
            ObjectDB db = new ObjectDB();
            db.CreateBuildingType("Laboratory", "LB");
            int lab = db.GetBuildingTypes().Single(t => t.Name == "Laboratory").ID;
            TestDb.Job("Acme", "Unused", new DateTime(2025, 1, 1), new DateTime(2025, 2, 1));
            // Building type 1 is expected to be in use, so its delete is refused, while the new
            // unused type is removed.
            Assert.False(db.DeleteBuildingType(1));
            Assert.True(db.DeleteBuildingType(lab));
            Assert.DoesNotContain(db.GetBuildingTypes(), t => t.ID == lab);
            // After the lab is removed, the five types of the fresh database remain.
            Assert.Equal(5, db.GetBuildingTypes().Count);
        }

        [Fact]
        public void InsertFindsTheNewJobByTopAndDBDateKeepsTheDateOnly()
        {
            int id = TestDb.Job("Acme", "Tower", new DateTime(2025, 3, 4, 15, 30, 0), new DateTime(2025, 4, 5, 9, 0, 0));
            Assert.True(id > 0);
            Job job = new JobConnection().GetJobInfo(id);
            Assert.Equal("Acme", job.CompanyName);
            Assert.Equal("Tower", job.ProjectName);
            // Both dates come back without the times they were saved with, and ServerJobID is 0
            // for a job never uploaded.
            Assert.Equal(new DateTime(2025, 3, 4), job.DateInstalled);
            Assert.Equal(new DateTime(2025, 4, 5), job.DateRemoved);
            Assert.Equal(0, job.ServerJobID);
        }

        [Fact]
        public void ShiftedUsedWindowSelectsTheShiftedReadings()
        {
            DateTime day = new DateTime(2025, 5, 6);
            int job = TestDb.Job("Acme", "Shift", day, day.AddDays(1));
            // Readings at 08:00, 09:00 and 10:00.
            int id = TestDb.Logger(job, "A100", day, day.AddDays(1), day.AddHours(8), day.AddHours(9), day.AddHours(10));
            LoggerConnection lc = new LoggerConnection();
            DataLogger log = lc.GetLoggersForJob(job).Single();
            // Used window from 09:30 to 10:30 with one hour of shift to add, stored as 60 minutes.
            Assert.True(lc.SaveDataLoggerInfo(id, log.RoomLocation, 1, 0, 100, 50, day.AddHours(9.5), day.AddHours(10.5), 0, 1, 0, true, false));
            log = lc.GetLoggersForJob(job).Single();
            Assert.Equal(60, log.ShiftTime);

            // With the shift taken into account, only the 09:00 reading lines up with the window,
            // and its stored time is reported. With false the scope covers 08:00 to 10:00.
            LoggerDataScope scope = lc.LoggerHasDownload(log, true);
            Assert.True(scope.dataExists);
            Assert.Equal(day.AddHours(9), scope.firstDate);
            Assert.Equal(day.AddHours(9), scope.lastDate);
            scope = lc.LoggerHasDownload(log, false);
            Assert.Equal(day.AddHours(8), scope.firstDate);
            Assert.Equal(day.AddHours(10), scope.lastDate);
        }

        [Fact]
        public void YearChecksFirePastThreeHundredSixtyFiveDays()
        {
            JobConnection jc = new JobConnection();
            // The first job spans 365 days in a year without a leap day. The second is one day
            // longer and is over the limit.
            int year = TestDb.Job("Acme", "Year", new DateTime(2025, 1, 1), new DateTime(2026, 1, 1));
            int over = TestDb.Job("Acme", "Over", new DateTime(2025, 1, 1), new DateTime(2026, 1, 2));
            TestDb.Logger(over, "B200", new DateTime(2025, 1, 1), new DateTime(2026, 1, 2), new DateTime(2025, 6, 1));

            Assert.DoesNotContain(jc.ValidJobForUpload(year), e => e.Message.Contains("more than a year"));
            List<JobError> errors = jc.ValidJobForUpload(over);
            Assert.Contains(errors, e => e.Window == ErrorWin.JobWin && e.Message == "The job's start and end dates are more than a year apart.");
            // The logger with the same 366-day span gets its own error, aimed at the logger
            // window.
            Assert.Contains(errors, e => e.Window == ErrorWin.LogWin && e.Serial == "B200" && e.Message.Contains("more than a year"));
        }

        [Fact]
        public void DateRangesFilterToOneJob()
        {
            DateTime day = new DateTime(2025, 7, 1);
            int one = TestDb.Job("Acme", "One", day, day.AddDays(3));
            int two = TestDb.Job("Acme", "Two", day, day.AddDays(9));
            TestDb.Logger(one, "C1", day, day.AddDays(2), day.AddHours(1), day.AddHours(30));
            TestDb.Logger(two, "C2", day.AddDays(-5), day.AddDays(9), day.AddDays(-4), day.AddDays(8));

            // Only C1's values come back: its install and removal days and its first and last
            // readings, even though C2 in the other job reaches earlier and later.
            DateTime[] r = new JobConnection().getDateRanges(one);
            Assert.Equal(new[] { day, day.AddDays(2), day.AddHours(1), day.AddHours(30) }, r);
        }

        [Fact]
        public void BooleanExcludeIsStoredAndFiltered()
        {
            DateTime day = new DateTime(2025, 8, 1);
            int job = TestDb.Job("Acme", "Bool", day, day.AddDays(2));
            int id = TestDb.Logger(job, "D1", day, day.AddDays(2), day.AddHours(5));
            JobConnection jc = new JobConnection();
            // A logger with a reading counts as having data before it is excluded.
            Assert.DoesNotContain(jc.ValidJobForUpload(job), e => e.Message.StartsWith("No loggers have data"));

            LoggerConnection lc = new LoggerConnection();
            // The last flag sets Exclude. With the only logger excluded, the job has no data.
            Assert.True(lc.SaveDataLoggerInfo(id, "Hall", 1, 0, 100, 50, day, day.AddDays(2), 0, 0, 0, true, true));
            DataLogger log = lc.GetLoggersForJob(job).Single();
            Assert.True(log.Exclude);
            Assert.True(log.ShiftAdd);
            Assert.Contains(jc.ValidJobForUpload(job), e => e.Message.StartsWith("No loggers have data"));
        }

        [Fact]
        public void FailingStatementReachesTheErrorLog()
        {
            string log = Path.Combine(TestDb.Dir, "ErrorLog.txt");
            // The log is removed first, so only this run's text is checked.
            File.Delete(log);
            UtilityConnection uc = new UtilityConnection();
            using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(TestDb.Dir, "App_Data", "dlssdb.mdb")))
            {
                c.Open();
                // Dropping the rate types table outside the class makes its query fail.
                new SqliteCommand("DROP TABLE RateTypeTable", c).ExecuteNonQuery();
            }
            // The failure gives an empty list instead of an exception, and SQLite's message goes
            // to the log.
            Assert.Empty(uc.GetJobUtilityRateData(1));
            Assert.Contains("no such table", File.ReadAllText(log));
        }
    }
}
