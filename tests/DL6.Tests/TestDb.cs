/*
 * Test helpers that reset the database and add rows to it. Fresh deletes the database files under
 * App_Data beside the test executable and sets the contractor key; Job then inserts a job, and
 * Logger inserts a logger with readings, each passing on the returned id. CollectionPerAssembly
 * puts all tests in one xUnit collection, so they run one at a time over these shared files.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using DB.Client;
using DL6.DBObj;
using DL6.Upload;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

namespace DL6.Tests
{
    /// <summary>
    /// Each test starts from a fresh copy of the template database, signed in as contractor 1001.
    /// </summary>
    internal static class TestDb
    {
        public static string Dir
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        public static void Fresh()
        {
            // File.Delete raises no error for a file that is not there, so this works when no
            // database has been made yet.
            foreach (string f in new[] { "dlssdb.mdb", "dlssdb.mdb-wal", "dlssdb.mdb-shm" })
                File.Delete(Path.Combine(Dir, "App_Data", f));
            Upload.Upload.tyContractor.Key = "1001";
        }

        public static int Job(string company, string project, DateTime install, DateTime remove)
        {
            JobConnection jc = new JobConnection();
            return jc.InsertJob(jc.GetCompanyId(company), project, 1, 1, install, remove, 1);
        }

        /// <summary>
        /// A logger in area type 1 using install..remove, with one reading at each given time.
        /// </summary>
        public static int Logger(int job, string serial, DateTime install, DateTime remove, params DateTime[] readings)
        {
            LoggerConnection lc = new LoggerConnection();
            int id = lc.InsertLogger(job, serial, "Room " + serial, 1, 0, 100, 50, 0, 0, 0, true, install, remove, false);
            Collection<LoggerData> data = new Collection<LoggerData>();
            // Every reading is stored as lit and unoccupied.
            foreach (DateTime t in readings)
                data.Add(new LoggerData { DateAndTime = t, Light = 1, Occupancy = 0 });
            lc.SaveReadings(data, id, new ProgressBar(), new ListBox());
            return id;
        }
    }
}
