/*
 * Copies jobs from an older database, queried with Access SQL functions, into the program's
 * current database. For each job row it inserts the job, then each of the job's loggers with their
 * memory records and any logger groups, then the rates of the job's first schedule. The
 * constructor only builds the two connections and the prepared commands. ImportDB opens both
 * connections, runs the nested reader loops and closes the connections in its finally block.
 * Progress bars and a ListBox report each step, and Application.DoEvents lets the UI set stop,
 * which is checked between steps so that the partly copied job can be deleted.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using DB.Client;
using System.Diagnostics;

namespace DL6.DB
{
    class Import : UserDB 
    {
        /// <summary>
        /// Source connection to the file being imported; every read command built in the
        /// constructor is bound to it.
        /// </summary>
        OleDbConnection oldDB;
        /// <summary>
        /// Target connection built from dbConnectionString; of the commands here, only insert is
        /// bound to it.
        /// </summary>
        OleDbConnection newDB;
        OleDbCommand insert;
        OleDbCommand logData;
        OleDbCommand jobCt;
        OleDbCommand logs;
        OleDbCommand rates;
        OleDbCommand winter;
        /// <summary>
        /// Cancellation flag. It is set from outside while Application.DoEvents runs inside
        /// ImportDB and is polled after the job count, after each job's logger count and after each
        /// logger.
        /// </summary>
        bool st = false;
        public bool stop
        {
            get { return st; }
            set { st = value; }
        }
        string fn;

        public Import(string filename)
        {
            fn = filename;
            string connString = formatConnectionString(fn);
            // Neither connection is opened here; ImportDB opens both when it starts.
            oldDB = new OleDbConnection(connString);
            newDB = new OleDbConnection(dbConnectionString);
            
            // OleDb parameters are positional, so the ? marks are filled in the order the
            // parameters are added, not by their names.
            string sqlInsert = "insert into MemoryDataTable(DataLoggerID, DateAndTime, Light, Occupancy) values(?,?,?,?)";
            insert = new OleDbCommand(sqlInsert, newDB);
            
            // Readings stamped later than the current clock are moved back one year by DateAdd, so
            // a reading dated next March becomes the same moment a year earlier. Ordinal 2 is
            // Occupied and ordinal 3 is Lights, which the insert loop relies on.
            string sqlLogData = "SELECT M.MemoryDataKey, IIf(M.TimeAndDate>Now(),DateAdd('yyyy',-1,M.TimeAndDate),M.TimeAndDate), M.Occupied, M.Lights FROM MemoryDataTable AS M WHERE M.DataLoggerKey=?;";
            logData = new OleDbCommand(sqlLogData, oldDB);

            // Counts the loggers of one job; ImportDB uses this count as the denominator of the
            // logger progress bar.
            string sqlJobCt = "SELECT Count(*) FROM DataLoggerTable D WHERE D.JobKey=?;";
            jobCt = new OleDbCommand(sqlJobCt, oldDB);

            // Ordinals used below: 0 serial, 1 room, 2-3 used-data range, 4 shift sign, 5-7 shift
            // days, hours and minutes, 8 area key, 9 delay, 10-11 wattages, 12 group number, 13-19
            // group fields, 20 the key linking to MemoryDataTable, 21-22 area types. Reordering
            // this list changes what every GetXxx call reads.
            string sqlLogs = "SELECT D.SerialNumber, D.RoomLocation, D.StartOfUsedData, D.EndOfUsedData, D.ShiftSignUnit, D.ShiftDays, D.ShiftHours, D.ShiftMinutes, D.AreaKey, D.Delay, D.ExistingWattage, D.RetrofitWattage, D.GroupNumber, D.GroupLocation, D.GrAreaKey,D.GrDelay, D.GrExistingWattage, D.GrRetrofitWattage, D.GrStartOfUsedData, D.GrEndOfUsedData, D.DataLoggerKey, D.AreaType, D.GrAreaType FROM DataLoggerTable D WHERE D.JobKey=?;";
            logs = new OleDbCommand(sqlLogs, oldDB);

            // ScheduleKey, at ordinal 2, is the value that links a schedule to its WinterTable
            // row.
            string sqlRates = "SELECT UtilityCompany, RateSchedule, ScheduleKey, GenerationDate, TableSource, Uploaded FROM ScheduleTable WHERE JobKey=?";
            rates = new OleDbCommand(sqlRates, oldDB);

            // Ordinals: 0-3 rate names, 4-7 consumption, 8-11 demand, and 12-39 the 28 rate start
            // times.
            string sqlWinter = "SELECT W.[RateName(1)], W.[RateName(2)], W.[RateName(3)], W.[RateName(4)], W.[Consumption(1)], W.[Consumption(2)], W.[Consumption(3)], W.[Consumption(4)], W.[Demand(1)], W.[Demand(2)], W.[Demand(3)], W.[Demand(4)],  W.[RateStartTime(01)], W.[RateStartTime(02)], W.[RateStartTime(03)], W.[RateStartTime(04)], W.[RateStartTime(05)], W.[RateStartTime(06)], W.[RateStartTime(07)], W.[RateStartTime(08)], W.[RateStartTime(09)], W.[RateStartTime(10)], W.[RateStartTime(11)], W.[RateStartTime(12)], W.[RateStartTime(13)], W.[RateStartTime(14)], W.[RateStartTime(15)], W.[RateStartTime(16)], W.[RateStartTime(17)], W.[RateStartTime(18)], W.[RateStartTime(19)], W.[RateStartTime(20)], W.[RateStartTime(21)],  W.[RateStartTime(22)], W.[RateStartTime(23)], W.[RateStartTime(24)], W.[RateStartTime(25)], W.[RateStartTime(26)], W.[RateStartTime(27)], W.[RateStartTime(28)] FROM WinterTable AS W WHERE W.ScheduleKey=?;";
            winter = new OleDbCommand(sqlWinter, oldDB);
        }

        /// <summary>
        /// The finalizer closes both connections, should the import method not have run to its end.
        /// </summary>
        ~Import()
        {
            Close(oldDB);
            Close(newDB);
        }

        /// <summary>
        /// Import an old Database
        /// </summary>
        /// <returns>A value of false is returned if there is an error on the import and it should not continue</returns>
        public bool ImportDB(ProgressBar jb, ProgressBar lg, ListBox l)
        {
            // Stays true unless an exception is caught; a stop request returns false directly
            // instead.
            bool ret = true;
            try
            {
                int jid;
                int companyid;
                int jobid;
                int logid;
                int areatype;

                Stopwatch mainWatch = new Stopwatch();
                Stopwatch stopwatchA = new Stopwatch();

                l.Items.Clear();

                // Total time spent running sql's
                mainWatch.Start();

                // Both connections are opened only here. The finally block closes them even when a
                // stop request returns from inside the loops.
                Open(oldDB);
                Open(newDB);

                JobConnection jobC = new JobConnection();
                LoggerConnection loggerC = new LoggerConnection();
                GroupConnection groupC = new GroupConnection();
                UtilityConnection utilityC = new UtilityConnection();

                stopwatchA.Start();
                //get the count of jobs
                string sqlCt = "SELECT Count(*) FROM JobTable;";
                OleDbCommand countJobs = new OleDbCommand(sqlCt, oldDB);

                OleDbDataReader reader= countJobs.ExecuteReader();
                reader.Read();
                // Total job count for the job progress bar. If it is zero, the job loop never
                // runs, so the division by ct is never reached.
                int ct = reader.GetInt32(0);
                int jobct=0; 
                jb.Value = 0;
                Application.DoEvents();
                if (stop)
                {
                    // No job has been inserted yet, so StopImport gets 0 and deletes nothing.
                    StopImport(0);
                    return false;
                }

                stopwatchA.Stop();

                string sql = "SELECT CompanyName, JobKey, DateSaved, ProjectName, DateInstalled, DateRemoved, BuildingTypeKey, BuildingSizeKey, NumberOfShifts, GlShiftSign, GlShiftDays, GlShiftMinutes, Uploaded FROM JobTable;";
                countJobs = new OleDbCommand(sql, oldDB);

                reader = countJobs.ExecuteReader();

                // JOB
                while (reader.Read())
                {
                    stopwatchA.Reset();
                    stopwatchA.Start();

                    // The old JobKey selects this job's loggers and schedules. jobid is the new
                    // key that every insert below is attached to.
                    jid = reader.GetInt32(1);
                    companyid = jobC.GetCompanyId(reader.GetString(0));
                    // Arguments by ordinal: 3 project name, 7 building size key, 6 building type
                    // key, 4 installed date, 5 removed date, 8 number of shifts.
                    jobid = jobC.InsertJob(
                        companyid,
                        reader.GetString(3),
                        reader.GetInt32(7),
                        reader.GetInt32(6),
                        reader.GetDateTime(4),
                        reader.GetDateTime(5),
                        reader.GetInt32(8)
                    );
                    stopwatchA.Stop();

                    string companyName = reader.GetString(0);
                    addItem(l, "job:  " + companyName + " / " + reader.GetString(3)); //job name

                    // Commands are reused for every job, so old parameters are cleared before the
                    // new value is added.
                    jobCt.Parameters.Clear();
                    jobCt.Parameters.Add("@jk", OleDbType.Numeric).Value = jid;
                    OleDbDataReader readerCt = jobCt.ExecuteReader();
                    readerCt.Read();
                    int ct2 = readerCt.GetInt32(0);
                    int ctloop = 0;
                    lg.Value = 0;
                    // The count reader is closed before the logger reader is opened on the same
                    // connection.
                    readerCt.Close();
                    Application.DoEvents();
                    if (stop)
                    {
                        // A stop here deletes the job just inserted, so the half-made job does not
                        // remain; jobs finished earlier in the run stay.
                        StopImport(jobid);
                        return false;
                    }
                    // LOGGERS
                    logs.Parameters.Clear();
                    logs.Parameters.Add("@jk", OleDbType.Numeric).Value = jid;
                    OleDbDataReader readerLg = logs.ExecuteReader();
                    while (readerLg.Read())
                    {
                        stopwatchA.Reset();
                        stopwatchA.Start();

                        bool shiftsign = false;
                        // Only a stored 1 sets the flag; any other value leaves it false.
                        if (readerLg.GetInt16(4) == 1) shiftsign = true;
                        logid = readerLg.GetInt32(0);
                        // The numeric serial is written as upper-case hex and padded to eight
                        // digits: 255 gives FF and then 000000FF.
                        string serial = logid.ToString("X");
                        while (serial.Length < 8) serial = "0" + serial;
                        areatype = readerLg.GetInt32(8);
                        string at = readerLg.GetString(21);
                        // The area key and the area type text are combined by AreaType into the
                        // value stored with the logger.
                        areatype = loggerC.AreaType(areatype, at);

                        // The used-data start and end (ordinals 2 and 3) are passed twice, so two
                        // date pairs get the same values.
                        int lgid = loggerC.InsertLogger(
                            jobid,
                            serial,
                            readerLg.GetString(1),
                            areatype,
                            readerLg.GetInt32(9),
                            readerLg.GetInt32(10),
                            readerLg.GetInt32(11),
                            readerLg.GetDateTime(2),
                            readerLg.GetDateTime(3),
                            readerLg.GetInt16(5),
                            readerLg.GetInt16(6),
                            readerLg.GetInt16(7),
                            shiftsign,
                            readerLg.GetDateTime(2),
                            readerLg.GetDateTime(3)
                        );
                        stopwatchA.Stop();
                        //address group code
                        int groupNum = readerLg.GetInt16(12);
                        int groupId =0;
                        // A group number of 0 means the logger belongs to no group.
                        if (groupNum != 0)
                        {
                            string gc = "Group " + groupNum;
                            // Groups are looked up by job and the name "Group N", so loggers that
                            // share a number join one group. A result of 0 means the group does
                            // not exist yet, and it is then created from this logger's group
                            // columns.
                            groupId = groupC.GetGroupID(jobid, gc);
                            if (groupId == 0)
                            {
                                areatype = readerLg.GetInt32(14);
                                at = readerLg.GetString(22);
                                areatype = loggerC.AreaType(areatype, at);

                                string loc = "";
                                // A null group location is stored as an empty string.
                                if (!readerLg.IsDBNull(13)) loc = readerLg.GetString(13);

                                groupId = groupC.InsertGroup(
                                jobid,
                                gc,
                                loc,
                                areatype,
                                readerLg.GetInt32(15),
                                readerLg.GetInt32(16),
                                readerLg.GetInt32(17),
                                readerLg.GetDateTime(18),
                                readerLg.GetDateTime(19)
                                );
                            }
                            // BindLoggersToGroup takes a list, so the single new logger is wrapped
                            // in one.
                            List<int> ls = new List<int>();
                            ls.Add(lgid);
                            groupC.BindLoggersToGroup(ls, groupId);
                            addItem(l, "group:  " + gc);
                        }

                        logData.Parameters.Clear();
                        // Ordinal 20 is the old logger key, not the serial at ordinal 0.
                        logData.Parameters.Add("@DataLoggerKey", OleDbType.Numeric).Value = readerLg.GetInt32(20);
                        OleDbDataReader readerData = logData.ExecuteReader();
                        int dataCt = 0;
                        while (readerData.Read())
                        {
                            // The parameters are added in the same order as the insert's column
                            // list, which the positional ? marks require.
                            insert.Parameters.Clear();
                            insert.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = lgid;
                            insert.Parameters.AddWithValue("@DateAndTime", readerData.GetDateTime(1));
                            // The old data holds text, and only "1" becomes true. Lights (ordinal
                            // 3) feeds Light and Occupied (ordinal 2) feeds Occupancy.
                            if (readerData.GetString(3) == "1") insert.Parameters.Add("@Light", OleDbType.Boolean).Value = true; else insert.Parameters.Add("@Light", OleDbType.Boolean).Value = false;
                            if (readerData.GetString(2) == "1") insert.Parameters.Add("@Occupancy", OleDbType.Boolean).Value = true; else insert.Parameters.Add("@Occupancy", OleDbType.Boolean).Value = false;
                            insert.ExecuteNonQuery();
                            dataCt++;
                        }
                        readerData.Close();
                        addItem(l, "log:  " + serial + " with " + dataCt.ToString() + " records");

                        ctloop++;
                        // Integer percentage: 2 of 3 loggers gives 66. ct2 is at least 1 whenever
                        // this line runs, because a logger row was just read.
                        lg.Value = 100 * ctloop / ct2;
                        Application.DoEvents();
                        if (stop)
                        {
                            // Stopping mid-job deletes the whole job, including the loggers and
                            // records already copied for it.
                            StopImport(jobid);
                            return false;
                        }
                    }
                    readerLg.Close();

                    // RATES
                    //get schedules
                    rates.Parameters.Clear();
                    rates.Parameters.Add("@JobKey",OleDbType.Numeric).Value = jid;
                    OleDbDataReader readerSched = rates.ExecuteReader();
                    // Zero means not found; only when both the utility and the schema are found
                    // are rates copied.
                    int schedId=0;
                    int utilityId=0;
                    int schemaId=0;
                    // Only the first schedule row of the job is used.
                    if (readerSched.Read())
                    {
                        schedId=readerSched.GetInt32(2);
                        utilityId = utilityC.GetUtilityId(readerSched.GetString(0));
                        schemaId = utilityC.GetSchemaId(readerSched.GetString(1), utilityId);

                    }
                    readerSched.Close();
                    if (utilityId != 0 && schemaId != 0)
                    {
                        //Insert Rates
                        winter.Parameters.Clear();
                        winter.Parameters.Add("@ScheduleKey", OleDbType.Numeric).Value = schedId;
                        OleDbDataReader readerR = winter.ExecuteReader();
                        if (readerR.Read())
                        {
                            // Up to four rates per schedule; a rate named "(none)" is skipped.
                            for (int i = 0; i < 4; i++)
                            {
                                if (readerR.GetString(0+i) != "(none)")
                                {
                                    // Each rate takes seven of the 28 start-time columns, stepping
                                    // by four from 12+i. For i=1 these are RateStartTime(02),
                                    // (06), (10), (14), (18), (22) and (26). A null column is
                                    // passed on as "(none)".
                                    string rstart = "(none)";
                                    if (!readerR.IsDBNull(12+i)) rstart = readerR.GetString(12+i);

                                    string rstart2 = "(none)";
                                    if (!readerR.IsDBNull(16+i)) rstart2 = readerR.GetString(16+i);

                                    string rstart3 = "(none)";
                                    if (!readerR.IsDBNull(20+i)) rstart3 = readerR.GetString(20+i);

                                    string rstart4 = "(none)";
                                    if (!readerR.IsDBNull(24+i)) rstart4 = readerR.GetString(24+i);

                                    string rstart5 = "(none)";
                                    if (!readerR.IsDBNull(28+i)) rstart5 = readerR.GetString(28+i);

                                    string rstart6 = "(none)";
                                    if (!readerR.IsDBNull(32+i)) rstart6 = readerR.GetString(32+i);

                                    string rstart7 = "(none)";
                                    if (!readerR.IsDBNull(36+i)) rstart7 = readerR.GetString(36+i);

                                    // Consumption (4+i) and demand (8+i) are read as decimals and
                                    // narrowed to float.
                                    utilityC.InsertJobRate(
                                        jobid,
                                        schemaId,
                                        readerR.GetString(i),
                                        (float)readerR.GetDecimal(4+i),
                                        (float)readerR.GetDecimal(8+i),
                                        rstart,
                                        rstart2,
                                        rstart3,
                                        rstart4,
                                        rstart5,
                                        rstart6,
                                        rstart7
                                    );
                                }
                            }
                        }
                        readerR.Close();
                    }

                    jobct++;
                    // Integer percentage of jobs finished: 3 of 8 gives 37.
                    jb.Value = 100 * jobct / ct;
                    
                    addItem(l,
                        "You have successfully import the data for ‘" + companyName + "’ containing ‘" + ct2 + "’ logger(s)");
                    Application.DoEvents();
                }
                reader.Close();

                // Finish total time
                mainWatch.Stop();

                // Report performance
                addItem(l, "TOTAL:  " + mainWatch.Elapsed);
            }
            catch (Exception e)
            {
                // Any exception, from either database or a helper, ends the whole import and
                // yields false.
                ErrorHandler(e);
                ret = false;
            }
            finally
            {
                Close(oldDB);
                Close(newDB);
            }
            return ret;
        }

        /// <summary>
        /// Selecting the newest line keeps it in view as the log grows.
        /// </summary>
        private void addItem(ListBox l, string s)
        {
            l.Items.Add(s);
            l.SelectedIndex = l.Items.Count - 1;
        }

        /// <summary>
        /// A job id of 0 means nothing was inserted yet, so only a nonzero id leads to a delete.
        /// </summary>
        private void StopImport(int j)
        {
            if (j != 0)
            {
                JobConnection jobc = new JobConnection();
                jobc.DeleteJob(j);
            }
        }
    }
}
