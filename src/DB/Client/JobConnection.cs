/*
 * Reads and writes jobs, companies, logger date windows and rate checks in a local OLE DB
 * database, scoping job lists and company lookups to the user key in Upload.tyContractor.Key. The
 * job lists, job details, upload checks and delay updates run on one shared connection field: each
 * call opens it on entry and closes it in its finally block. The other methods open a short-lived
 * connection of their own. List methods first read job IDs and then load each job through
 * GetJobData while that connection is still open. Failures go to ErrorHandler and come back as
 * default return values instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using DL6.DBObj;
using DL6.Upload;

namespace DB.Client
{
    /// <summary>
    /// Inherits dbConnectionString, Open, Close and ErrorHandler from UserDB, and every method here
    /// relies on them.
    /// </summary>
    public class JobConnection : UserDB
    {
        /// <summary>
        /// This one connection is shared by the prepared commands below and by the methods that use
        /// them, so those calls on the same instance share its open or closed state.
        /// </summary>
        private OleDbConnection conn;
        /// <summary>
        /// Commands are built once in the constructor and bound to conn. lst1 to lst4 give the
        /// all-jobs sort orders, notSent and mod filter jobs by upload state, and info loads one
        /// job's details.
        /// </summary>
        private OleDbCommand lst1, lst2, lst3, lst4, notSent, mod, info;
        /// <summary>
        /// These commands and the next two groups serve only ValidJobForUpload. Each one takes a
        /// single positional parameter, the local job ID.
        /// </summary>
        private OleDbCommand dataAvail, buildType, buildSize, rates;
        private OleDbCommand year1, year2, range;
        private OleDbCommand sun, mon, tue, wed, thr, fri, sat;

        public JobConnection()
        {
            // The connection is only created here. It is opened later, per call, by the methods
            // that use it.
            conn = new OleDbConnection(dbConnectionString);

            // lst3 is the default sort: the most recently installed jobs come first.
            string cmd = "select JobID FROM JobTable WHERE ServerUserId=? ORDER BY DateInstalled DESC";
            lst3 = new OleDbCommand(cmd, conn);
            cmd = "select JobID FROM JobTable WHERE ServerUserId=? ORDER BY ProjectName";
            lst1 = new OleDbCommand(cmd, conn);
            // Because this is an inner join, a job whose CompanyId matches no company row does not
            // appear in this sort order.
            cmd = "select J.JobID FROM CompanyTable AS C INNER JOIN JobTable AS J ON C.[ID] = J.[CompanyId] WHERE J.ServerUserId=? ORDER BY C.CompanyName";
            lst2 = new OleDbCommand(cmd, conn);
            cmd = "select JobID FROM JobTable WHERE ServerUserId=? ORDER BY DateRemoved DESC";
            lst4 = new OleDbCommand(cmd, conn);
            // A ServerJobID of 0 marks a job that was never uploaded. SentToServer writes the
            // nonzero key.
            cmd = "select JobID FROM JobTable WHERE ServerUserId=? AND ServerJobID=0 ORDER BY DateInstalled DESC";
            notSent = new OleDbCommand(cmd, conn);
            // Lists jobs that were sent and then edited afterwards. For example, a job sent at
            // 10:00 and renamed at 11:00 is listed here. A later SentToServer moves DateSent past
            // DateModified, and the job drops out of this list again.
            cmd = "select JobID FROM JobTable WHERE ServerUserId=? AND Not ServerJobID=0 AND DateSent<DateModified ORDER BY DateInstalled DESC";
            mod = new OleDbCommand(cmd, conn);
            // The inner join drops jobs with no matching company. The outer joins keep jobs whose
            // type or size ID has no lookup row and leave those names null. GetJobData reads the
            // columns by position, so their order here must match its indexes.
            cmd = "SELECT C.CompanyName, J.ProjectName, J.DateInstalled, J.DateRemoved, J.BuildingTypeID, J.BuildingSizeID, J.NumberOfShifts, J.CompanyId, T.BuildingType, S.BuildingSize, ServerJobID FROM ((CompanyTable AS C INNER JOIN JobTable AS J ON C.[ID] = J.[CompanyId]) LEFT OUTER JOIN BuildingTypeTable AS T ON J.BuildingTypeID = T.BuildingTypeID) LEFT OUTER  JOIN BuildingSizeTable AS S ON J.BuildingSizeID = S.BuildingSizeID WHERE J.JobID=?";
            info = new OleDbCommand(cmd, conn);

            // Finds any reading from a non-excluded logger of the job whose shifted time lies
            // inside that logger's used window. The shift adds ShiftMin minutes, then ShiftHours
            // hours, then ShiftDays days. For example, a reading at 08:00 with ShiftHours 2 and
            // ShiftDays 1 is tested as 10:00 on the next day.
            cmd = "SELECT TOP 1 M.MemoryId, DateAdd('d',L.ShiftDays,DateAdd('h',L.ShiftHours,DateAdd('n',L.ShiftMin,M.DateAndTime))) FROM DataLoggerTable AS L INNER JOIN MemoryDataTable AS M ON L.DataLoggerID = M.DataLoggerID WHERE (((DateAdd('d',L.ShiftDays,DateAdd('h',L.ShiftHours,DateAdd('n',L.ShiftMin,M.DateAndTime))))>=[L].[StartOfUsedData] And (DateAdd('d',L.ShiftDays,DateAdd('h',L.ShiftHours,DateAdd('n',L.ShiftMin,M.DateAndTime))))<=[L].[EndOfUsedData]) AND ((L.JobID)=[ji])) AND L.Exclude=false;";
            dataAvail = new OleDbCommand(cmd, conn);
            // A row comes back only when the job's BuildingTypeID is 0, and the caller treats that
            // as an error.
            cmd = "SELECT BuildingTypeID, JobID FROM JobTable WHERE BuildingTypeID=0 AND JobID=[ji];";
            buildType = new OleDbCommand(cmd, conn);
            // A row comes back when the job's size ID matches no BuildingSizeTable row, so any
            // returned row means the size is unusable.
            cmd = "SELECT J.BuildingSizeID FROM JobTable AS J LEFT JOIN BuildingSizeTable AS S ON J.BuildingSizeID = S.BuildingSizeID WHERE S.BuildingSizeID Is Null AND J.JobID=[ji];";
            buildSize = new OleDbCommand(cmd, conn);
            // Only whether a rate row exists matters here; the RateID value is not read.
            cmd = "SELECT TOP 1 RateID FROM JobRatesTable WHERE JobID=[ji]";
            rates = new OleDbCommand(cmd, conn);
            // Uses whole-day DateDiff. A job 366 days long is flagged, while one of exactly 365
            // days is not.
            cmd = "SELECT J.JobID FROM JobTable AS J WHERE (((J.JobID)=[ji]) AND ((DateDiff('d',[J].[DateInstalled],[J].[DateRemoved]))>365));";
            year1 = new OleDbCommand(cmd, conn);
            // Returns one row per logger whose used window is longer than 365 days. The serial
            // number is column 1.
            cmd = "SELECT DateDiff('d',StartOfUsedData,EndOfUsedData) AS Expr2, SerialNumber FROM DataLoggerTable WHERE (JobID=[ji] AND DateDiff('d',StartOfUsedData,EndOfUsedData)>365);";
            year2 = new OleDbCommand(cmd, conn);
            // Flags active loggers whose used window starts before installation or ends more than
            // a day after removal. With removal at midnight on day 10, a window ending at 18:00 on
            // day 10 passes, because the limit is midnight on day 11. A window ending at 06:00 on
            // day 11 is flagged.
            cmd = "SELECT J.JobID, L.DataLoggerID, L.SerialNumber, J.DateInstalled,  L.StartOfUsedData, J.DateRemoved, L.EndOfUsedData FROM JobTable AS J INNER JOIN DataLoggerTable AS L ON J.JobID = L.JobID WHERE L.JobID=[ji]  AND L.Exclude=false AND((J.DateInstalled> L.StartOfUsedData) OR ( DateAdd('d',1, J.DateRemoved)<L.EndOfUsedData));";
            range = new OleDbCommand(cmd, conn);

            // Each weekday command returns a row when at least one of the job's rate rows has
            // something other than '(none)' in that day's column. The selected column is not read;
            // only whether a row comes back matters.
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Sunday='(none)';";
            sun = new OleDbCommand(cmd, conn);
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Monday='(none)';";
            mon = new OleDbCommand(cmd, conn);
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Tuesday='(none)';";
            tue = new OleDbCommand(cmd, conn);
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Wednesday='(none)';";
            wed = new OleDbCommand(cmd, conn);
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Thursday='(none)';";
            thr = new OleDbCommand(cmd, conn);
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Friday='(none)';";
            fri = new OleDbCommand(cmd, conn);
            cmd = "SELECT R.Sunday FROM JobRatesTable AS R WHERE R.JobID=? AND Not R.Saturday='(none)';";
            sat = new OleDbCommand(cmd, conn);
        }

        /// <summary>
        /// Closes the shared connection when the instance is finalized by the garbage collector.
        /// </summary>
        ~JobConnection()
        {
            Close(conn);
        }

        /// <summary>
        /// Maps company ID to name for the current user key. An error before any row leaves the
        /// dictionary empty. A repeated ID makes Dictionary.Add throw, which ends the read with the
        /// entries gathered so far.
        /// </summary>
        public Dictionary<int, string> GetCompanyList()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            try
            {
                Open(conn);
                OleDbCommand cmd = new OleDbCommand("SELECT CompanyName, Id FROM CompanyTable WHERE ServerUserId=?;", conn);
                // OLE DB binds parameters by position, so the name given here is only a label for
                // the single ? placeholder.
                cmd.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    result.Add(reader.GetInt32(1), reader.GetString(0));
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close(conn);
            }

            return result;
        }

        /// <summary>
        /// Type 0 gives jobs never sent, type 3 gives jobs modified since sending, and any other
        /// type gives all jobs. srt changes the order only for the all-jobs case.
        /// </summary>
        public List<Job> GetProjectList(int type, int srt)
        {
            if (type == 0) return GetNotSent( srt);
            else if (type == 3) return GetModified( srt);
            else return GetAll( srt);
        }

        /// <summary>
        /// Returns null if the failure happens before the list is created, for example when opening
        /// fails. A failure partway through returns the jobs read so far, so callers must handle
        /// both cases.
        /// </summary>
        private List<Job> GetNotSent(int srt)
        {
            List<Job> results = null;
            try
            {
                Open(conn);
                // Because the prepared command is reused across calls, its old parameter has to be
                // cleared. Otherwise a second positional parameter would pile up on each call.
                notSent.Parameters.Clear();
                notSent.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                OleDbDataReader reader = notSent.ExecuteReader();
                results = new List<Job>();
                // Each ID is turned into a full Job through a second query on the same open
                // connection.
                while (reader.Read())
                    results.Add(GetJobData(reader.GetInt32(0)));
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close(conn);
            }
            return results;
        }

        /// <summary>
        /// Works the same way as GetNotSent but uses the mod command, so it lists sent jobs edited
        /// after their DateSent.
        /// </summary>
        private List<Job> GetModified(int srt)
        {
            List<Job> results = null;
            try
            {
                Open(conn);
                mod.Parameters.Clear();
                mod.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                OleDbDataReader reader = mod.ExecuteReader();
                results = new List<Job>();
                while (reader.Read())
                    results.Add(GetJobData(reader.GetInt32(0)));
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close(conn);
            }
            return results;
        }

        private List<Job> GetAll(int srt)
        {
            List<Job> results = null;
            try
            {
                Open(conn);
                OleDbCommand cmd;
                // srt 1 sorts by project name, 2 by company name, and 4 by removal date with the
                // newest first. Every other value, including 0 and 3, falls back to newest
                // installation first.
                if (srt == 1) cmd = lst1;
                else if (srt == 2) cmd = lst2;
                else if (srt == 4) cmd = lst4;
                else cmd = lst3;
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                OleDbDataReader reader = cmd.ExecuteReader();
                results = new List<Job>();
                while (reader.Read())
                    results.Add(GetJobData(reader.GetInt32(0)));
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close(conn);
            }
            return results;
        }

        /// <summary>
        /// Wraps GetJobData with an open and close of the shared connection. It returns null on
        /// error. An unknown ID returns a Job that keeps its default values.
        /// </summary>
        public Job GetJobInfo(int jobID)
        {
            Job result = null;
            try
            {
                Open(conn);
                result = GetJobData( jobID);
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close(conn);
            }
            return result;
        }

        /// <summary>
        /// Expects conn to be open already and leaves it open, which is what lets the list methods
        /// call it once per row. When no row matches, the returned Job is left as constructed, and
        /// JobID is not set either.
        /// </summary>
        private Job GetJobData(int jobID)
        {
            Job result = new Job();
         
            info.Parameters.Clear();
            info.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
            OleDbDataReader reader = info.ExecuteReader();
            // Only the first row is used; JobID is the key of the query.
            if (reader.Read())
            {
                result.JobID = jobID;
                if ( !reader.IsDBNull(0)) result.CompanyName = reader.GetString(0);
                if ( !reader.IsDBNull(1)) result.ProjectName = reader.GetString(1);
                if ( !reader.IsDBNull(2)) result.DateInstalled = reader.GetDateTime(2);
                if ( !reader.IsDBNull(3)) result.DateRemoved = reader.GetDateTime(3);
                // The building type, size and shift columns are read as 16-bit integers, while the
                // company and server IDs are read as 32-bit. These reads must agree with the
                // stored column types.
                if ( !reader.IsDBNull(4)) result.BuildingType.ID = reader.GetInt16(4);
                if ( !reader.IsDBNull(5)) result.BuildingSize.ID = reader.GetInt16(5);
                if ( !reader.IsDBNull(6)) result.NumShifts = reader.GetInt16(6);
                if ( !reader.IsDBNull(7)) result.CompanyID = reader.GetInt32(7);
                if ( !reader.IsDBNull(8)) result.BuildingType.Name = reader.GetString(8);
                if ( !reader.IsDBNull(9)) result.BuildingSize.Name = reader.GetString(9);
                if ( !reader.IsDBNull(10)) result.ServerJobID = reader.GetInt32(10);
            }
            reader.Close();
         
            return result;
        }

        /// <summary>
        /// Builds "company - project", for example "A - B". It returns an empty string when there
        /// is no row, when the job has no matching company, or on error.
        /// </summary>
        public string GetJobDesc(int jobID)
        {
            string result = "";
            // Uses its own connection, so it does not disturb the shared field's state.
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open( conn);
                    string cmd = "SELECT C.CompanyName, J.ProjectName FROM CompanyTable AS C INNER JOIN JobTable AS J ON C.[ID] = J.[CompanyId] WHERE J.JobID=?";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                    OleDbDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        result = reader.GetString(0) + " - " + reader.GetString(1);
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the project name alone, or an empty string when the job is missing or the read
        /// fails.
        /// </summary>
        public string GetJobName(int jobID)
        {
            string result = "";
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string cmd = "SELECT ProjectName FROM JobTable WHERE JobID=?";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@JobID", OleDbType.Numeric).Value = jobID;
                    OleDbDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        result = reader.GetString(0);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when no job of the given company already has this project name. It runs on
        /// the caller's open connection and does not close it. If the query throws, the result
        /// stays true.
        /// </summary>
        private bool ValidNewJobName(OleDbConnection conn, int companyId, string newJobName)
        {
            bool result = true;
            try
            {
                OleDbCommand cmd = new OleDbCommand("SELECT JobId FROM JobTable where ProjectName=? AND CompanyId=?", conn);
                cmd.Parameters.Add("@JobName", OleDbType.Char).Value = newJobName;
                cmd.Parameters.Add("@CompanyId", OleDbType.Integer).Value = companyId;
                OleDbDataReader r = cmd.ExecuteReader();
                // Any match counts, including the job being renamed. Renaming a job to its current
                // name therefore reports that the name already exists.
                if (r.Read()) result = false;
                r.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns AlreadyExists when the company has the name, and UnknownError on a negative
        /// count or an exception. An unknown JobId updates zero rows and still returns Success.
        /// Updating DateModified puts a sent job back into the modified list.
        /// </summary>
        public QueryResults UpdateJobName(int JobId, int companyId, string newJobName)
        {

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);

                    // The return inside the try block still runs finally, so the connection is
                    // closed on this path too.
                    if (!ValidNewJobName(conn, companyId, newJobName))
                        return QueryResults.AlreadyExists;

                    string cmd = "update JobTable set ProjectName=?, DateModified=Now() where JobId=?";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@ProjectName", OleDbType.Char).Value = newJobName;
                    command.Parameters.Add("@JobId", OleDbType.Numeric).Value = JobId;
                    if (command.ExecuteNonQuery() < 0)
                        return QueryResults.UnknownError;
                    else
                        return QueryResults.Success;
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                    return QueryResults.UnknownError;
                }
                finally
                {
                    Close(conn);
                }
            }
        }
 
        /// <summary>
        /// Returns an empty string when the ID has no company row or the read fails.
        /// </summary>
        public string GetCompanyName(int cID)
        {
            string result = "";

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string cmd = "SELECT CompanyName FROM CompanyTable WHERE ID=?";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@ID", OleDbType.Numeric).Value = cID;
                    OleDbDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        result = reader.GetString(0);
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }

            return result;
        }
        /// <summary>
        /// Unlike GetCompanyId, this check looks at every row of CompanyTable without filtering by
        /// ServerUserId. It returns true if the check itself throws.
        /// </summary>
        private bool ValidNewCompanyName(OleDbConnection conn, string newCompanyName)
        {
            bool result = true;

            try
            {
                OleDbCommand cmd = new OleDbCommand("SELECT c.ID FROM CompanyTable c where c.CompanyName=?", conn);
                cmd.Parameters.Add("@CompanyName", OleDbType.Char).Value = newCompanyName;
                OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    result = false;
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }

            return result;
        }

        /// <summary>
        /// Renames only the company row and leaves job DateModified values untouched, so a rename
        /// does not put jobs back into the modified list.
        /// </summary>
        public QueryResults UpdateCompanyName(int CompanyId, string newCompanyName)
        {

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);

                    if (!ValidNewCompanyName(conn, newCompanyName))
                    {
                        return QueryResults.AlreadyExists;
                    }

                    OleDbCommand cmd = new OleDbCommand("update CompanyTable set CompanyName=? where Id=?", conn);
                    cmd.Parameters.Add("@CompanyName", OleDbType.Char).Value = newCompanyName;
                    cmd.Parameters.Add("@Id", OleDbType.Numeric).Value = CompanyId;
                    if (cmd.ExecuteNonQuery() < 0)
                    {
                        return QueryResults.UnknownError;
                    }
                    else
                    {
                        return QueryResults.Success;
                    }

                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                    return QueryResults.UnknownError;
                }
                finally
                {
                    Close( conn);
                }
            }
        }

        /// <summary>
        /// Gets or creates a company for the current user key and returns its ID, or 0 on failure.
        /// </summary>
        public int GetCompanyId(string companyName)
        {
            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open( conn);
                    string cmd = "SELECT c.ID FROM CompanyTable c where c.CompanyName=? AND c.ServerUserId=?";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@CompanyName", OleDbType.Char).Value = companyName;
                    command.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                    OleDbDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                        result = reader.GetInt32(0);
                    else
                    {
                        // When the name is missing for this user, inserts it and then reruns the
                        // same lookup to read back the ID the database assigned.
                        cmd = "INSERT INTO CompanyTable ( [CompanyName], ServerUserId) values(?,?);";
                        OleDbCommand c2 = new OleDbCommand(cmd, conn);
                        c2.Parameters.Add("@CompanyName", OleDbType.Char).Value = companyName;
                        c2.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                        c2.ExecuteNonQuery();
                        // The first reader is closed before the lookup runs again on the same
                        // connection.
                        reader.Close();
                        reader = command.ExecuteReader();
                        if (reader.Read())
                            result = reader.GetInt32(0);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }
            return result;
        }

        /// <summary>
        /// The four slots hold the earliest used start, the latest used end, and the first and last
        /// reading time, across the job's loggers that have readings. Because of the inner join, a
        /// job with no readings gets aggregates of null, and all four slots stay DateTime.MinValue.
        /// </summary>
        public DateTime[] getDateRanges(int j)
        {
            DateTime[] result = new DateTime[4];
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string cmd = "SELECT Min(L.[StartOfUsedData]), Max(L.[EndOfUsedData]), Min(M.[DateAndTime]), Max(M.[DateAndTime]) FROM DataLoggerTable AS L INNER JOIN MemoryDataTable AS M ON L.DataLoggerID = M.DataLoggerID WHERE L.JobID=?;";
                    OleDbCommand command = new OleDbCommand(cmd,  conn);
                    command.Parameters.Add("@JobID", OleDbType.Numeric).Value = j;
                    OleDbDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        for (int i = 0; i < 4; i++)
                            if (!reader.IsDBNull(i)) result[i] = reader.GetDateTime(i);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }
            return result;
        }
        /// <summary>
        /// Writes the job's installation and removal dates, then narrows each logger's used window
        /// to fit both the new dates and that logger's own readings. It returns false if any update
        /// reports a negative count or anything throws.
        /// </summary>
        public bool ResetDateWindow(int j, DateTime sd, DateTime ed)
        {
            bool result = true;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string cmd = "UPDATE JobTable SET DateInstalled = ?, DateRemoved = ?, DateModified=Now() WHERE JobID=?;";
                    OleDbCommand command = new OleDbCommand(cmd, conn);

                    command.Parameters.Add("@DateInstalled", OleDbType.Date).Value = sd;
                    command.Parameters.Add("@DateRemoved", OleDbType.Date).Value = ed;
                    command.Parameters.Add("@Id", OleDbType.Numeric).Value = j;
                    if (command.ExecuteNonQuery() < 0) result = false;
                    else
                    {

                        // The same command object is repointed at the logger update, and its
                        // parameters are rebuilt for each logger row.
                        cmd = "UPDATE DataLoggerTable SET StartOfUsedData = ?, EndOfUsedData = ? WHERE DataLoggerID=?;";
                        command.CommandText = cmd;
                        // The left join keeps loggers with no readings; they come back with a null
                        // first and last time.
                        cmd = "SELECT L.DataLoggerID, Min(M.DateAndTime), Max(M.DateAndTime) FROM DataLoggerTable AS L LEFT JOIN MemoryDataTable AS M ON L.DataLoggerID = M.DataLoggerID WHERE L.JobID=? GROUP BY L.DataLoggerID;";
                        OleDbCommand cmd2 = new OleDbCommand(cmd, conn);
                        cmd2.Parameters.Add("@Id", OleDbType.Numeric).Value = j;
                        OleDbDataReader reader = cmd2.ExecuteReader();

                        while (reader.Read())
                        {
                            command.Parameters.Clear();
                            DateTime t;
                            // The start becomes the later of sd and the first reading. For
                            // example, sd on day 1 and a first reading on day 5 gives day 5. A
                            // logger with no readings gets sd itself.
                            if (reader.IsDBNull(1)) command.Parameters.Add("@StartOfUsedData", OleDbType.Date).Value = sd;
                            else
                            {
                                t = reader.GetDateTime(1);
                                if (sd < t) command.Parameters.Add("@StartOfUsedData", OleDbType.Date).Value = t;
                                else command.Parameters.Add("@StartOfUsedData", OleDbType.Date).Value = sd;
                            }
                            // The end becomes the earlier of ed and the last reading. For example,
                            // ed on day 30 and a last reading on day 20 gives day 20.
                            if (reader.IsDBNull(2)) command.Parameters.Add("@EndOfUsedData", OleDbType.Date).Value = ed;
                            else
                            {
                                t = reader.GetDateTime(2);
                                if (ed > t) command.Parameters.Add("@EndOfUsedData", OleDbType.Date).Value = t;
                                else command.Parameters.Add("@EndOfUsedData", OleDbType.Date).Value = ed;
                            }
                            // Parameters must be added in the order start, end, ID to match the
                            // positional placeholders.
                            command.Parameters.Add("@Id", OleDbType.Numeric).Value = reader.GetInt32(0);
                            // A failing row marks the result false, but the loop goes on to the
                            // remaining loggers.
                            if (command.ExecuteNonQuery() < 0) result = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }

            return result;

        }

        /// <summary>
        /// Inserts a job for the current user key and returns its new JobID, or 0 on error or when
        /// the read-back finds nothing.
        /// </summary>
        public int InsertJob(int cmpy, string projectName, int size, int type, DateTime install, DateTime remove, int shifts)
        {
            int result = 0;

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open( conn);

                    string cmd = "INSERT INTO JobTable ( [CompanyId], [ProjectName], BuildingSizeID, BuildingTypeID, DateInstalled, DateRemoved, NumberOfShifts, ServerUserId) values(?,?,?,?, ?,?,?, ?)";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@CompanyId", OleDbType.Numeric).Value = cmpy;
                    command.Parameters.Add("@ProjectName", OleDbType.Char).Value = projectName;
                    command.Parameters.Add("@BuildingSizeID", OleDbType.Numeric).Value = size;
                    command.Parameters.Add("@BuildingTypeID", OleDbType.Numeric).Value = type;
                    command.Parameters.Add("@DateInstalled", OleDbType.DBDate).Value = install;
                    command.Parameters.Add("@DateRemoved", OleDbType.DBDate).Value = remove;
                    command.Parameters.Add("@NumberOfShifts", OleDbType.Numeric).Value = shifts;
                    command.Parameters.Add("@UserId", OleDbType.Numeric).Value = Upload.tyContractor.Key;
                    command.ExecuteNonQuery();

                    // The insert returns no key, so the ID is read back as the matching company
                    // and project row with the newest DateModified.
                    OleDbCommand cmd2 = new OleDbCommand("select TOP 1 JobID from JobTable where CompanyId=? and ProjectName=? ORDER BY DateModified DESC", conn);
                    cmd2.Parameters.Add("@CompanyId", OleDbType.Numeric).Value = cmpy;
                    cmd2.Parameters.Add("@ProjectName", OleDbType.Char).Value = projectName;
                    OleDbDataReader reader = cmd2.ExecuteReader();
                    if (reader.Read())
                    {
                        result = reader.GetInt32(0);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                    Close( conn);
                }
            }

            return result;
        }

        /// <summary>
        /// A jobID of 0 or less returns false without touching the database. Otherwise the result
        /// is true only when exactly one row was updated. DateModified comes from this machine's
        /// clock.
        /// </summary>
        public bool SaveJob(int jobID, int size, int type, DateTime install, DateTime remove, int shifts)
        {
            bool result = false;

            if (jobID > 0)
            {
                using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
                {
                    try
                    {
                        Open(conn);
                        string cmd = "update JobTable set DateInstalled=?, DateRemoved=?, BuildingTypeID=?, BuildingSizeID=?, NumberOfShifts=?, DateModified=? where (JobID=?)";
                        OleDbCommand command = new OleDbCommand(cmd, conn);
                        command.Parameters.Add("@DateInstalled", OleDbType.DBDate).Value = install;
                        command.Parameters.Add("@DateRemoved", OleDbType.DBDate).Value = remove;
                        command.Parameters.Add("@BuildingTypeID", OleDbType.Integer).Value = type;
                        command.Parameters.Add("@BuildingSizeID", OleDbType.Integer).Value = size;
                        command.Parameters.Add("@NumberOfShifts", OleDbType.Integer).Value = shifts;
                        command.Parameters.Add("@DateModified", OleDbType.Date).Value = DateTime.Now;
                        command.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                        if (command.ExecuteNonQuery() == 1)
                            result = true;
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler(ex);
                    }
                    finally
                    {
                        Close( conn);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Stamps DateModified with the local time. It returns true only when exactly one row
        /// changes, and does nothing for IDs of 0 or less. Its own connection is closed in finally.
        /// </summary>
        public bool MarkJobModified(int jobID)
        {
            bool result = false;

            if (jobID > 0)
            {
                OleDbConnection conn = new OleDbConnection(dbConnectionString);
                try
                {
                    Open(conn);
                    string cmd = "update JobTable set DateModified=? where (JobID=?)";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@DateModified", OleDbType.Date).Value = DateTime.Now;
                    command.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                    if (command.ExecuteNonQuery() == 1)
                        result = true;
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                }
                finally
                {
                     Close(conn);
                }
            }

            return result;

        }

        /// <summary>
        /// Returns true only when the job has at least one logger and at least one rate row. It
        /// returns false on error.
        /// </summary>
        public bool JobLoggers(int jobId)
        {
            bool result = true;

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string cmd = "SELECT TOP 1 DataLoggerID FROM DataLoggerTable WHERE JobID=[ji];";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                    OleDbDataReader reader = command.ExecuteReader();
                    if (!reader.Read()) result = false;
                    reader.Close();
                    cmd = "SELECT TOP 1 RateID FROM JobRatesTable WHERE JobID=[ji]";
                    // Only the text changes, so the @ji parameter added above still carries jobId
                    // into the second query.
                    command.CommandText = cmd;
                    reader = command.ExecuteReader();
                    if (!reader.Read()) result = false;
                    reader.Close();
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                    result = false;
                }
                finally
                {
                    Close( conn);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the problems that block an upload; an empty list means the job passed every
        /// check. Each entry carries an ErrorWin value naming the window where it should be fixed.
        /// Checks run in a fixed order on the shared connection: usable data, building type and
        /// size, rates with per-day coverage, the one-year limits, then logger windows.
        /// </summary>
        public List<JobError> ValidJobForUpload(int jobId)
        {
            List <JobError> error = new List<JobError>();

            try
            {
                Open( conn);
                dataAvail.Parameters.Clear();
                dataAvail.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                OleDbDataReader reader = dataAvail.ExecuteReader();
                // No returned row means no logger has a shifted reading inside its used window.
                if (!reader.Read()) error.Add(new JobError(ErrorWin.LogWin, "No loggers have data within the dates listed for them to use."));
                reader.Close();

                buildType.Parameters.Clear();
                buildType.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                reader = buildType.ExecuteReader();
                if (reader.Read()) error.Add(new JobError(ErrorWin.JobWin, "The job building type is in error."));
                reader.Close();
                buildSize.Parameters.Clear();
                buildSize.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                reader = buildSize.ExecuteReader();
                if (reader.Read()) error.Add(new JobError(ErrorWin.JobWin, "The job building size is in error."));
                reader.Close();

                rates.Parameters.Clear();
                rates.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                // The rate reader stays open while the weekday commands run on the same
                // connection. The weekday checks run only when at least one rate exists.
                OleDbDataReader readerRates = rates.ExecuteReader();
                if (!readerRates.Read()) error.Add(new JobError(ErrorWin.RateWin, "The job does  not have a rate."));
                else
                {
                    sun.Parameters.Clear();
                    sun.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = sun.ExecuteReader();
                    // Adds one error per weekday that every rate row marks as '(none)'. For
                    // example, if every rate row has '(none)' for Saturday, only the Saturday
                    // message is added.
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Sunday does not have a time for any utility rate."));
                    reader.Close();
                    mon.Parameters.Clear();
                    mon.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = mon.ExecuteReader();
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Monday does not have a time for any utility rate."));
                    reader.Close();
                    tue.Parameters.Clear();
                    tue.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = tue.ExecuteReader();
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Tuesday does not have a time for any utility rate."));
                    reader.Close();
                    wed.Parameters.Clear();
                    wed.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = wed.ExecuteReader();
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Wednesday does not have a time for any utility rate."));
                    reader.Close();
                    thr.Parameters.Clear();
                    thr.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = thr.ExecuteReader();
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Thursday does not have a time for any utility rate."));
                    reader.Close();
                    fri.Parameters.Clear();
                    fri.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = fri.ExecuteReader();
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Friday does not have a time for any utility rate."));
                    reader.Close();
                    sat.Parameters.Clear();
                    sat.Parameters.Add("@job", OleDbType.Integer).Value = jobId;
                    reader = sat.ExecuteReader();
                    if (!reader.Read()) error.Add(new JobError(ErrorWin.RateWin, "Saturday does not have a time for any utility rate."));
                    reader.Close();
                }
                readerRates.Close();
                   
                year1.Parameters.Clear();
                year1.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                reader = year1.ExecuteReader();
                // The job-level span check is separate from the per-logger check that follows.
                if (reader.Read()) error.Add(new JobError(ErrorWin.JobWin, "The job's start and end dates are more than a year apart."));
                reader.Close();
                year2.Parameters.Clear();
                year2.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                reader = year2.ExecuteReader();
                // lst holds the serials already reported. A logger is then reported once here even
                // if several rows return, and it is skipped by the window check below.
                List<string> lst = new List<string>();
                string serial;
                while (reader.Read())
                {
                    serial = reader.GetString(1);
                    if (!lst.Contains(serial))
                    {
                        error.Add(new JobError(ErrorWin.LogWin, "Logger " + serial + "'s start and end dates are more than a year apart.", serial));
                        lst.Add(serial);
                    }
                }
                reader.Close();
                range.Parameters.Clear();
                range.Parameters.Add("@ji", OleDbType.Integer).Value = jobId;
                reader = range.ExecuteReader();
                while (reader.Read())
                {
                    // Column 2 is the serial number. Columns 3 to 6 are the job start, logger
                    // start, job end and logger end.
                    serial = reader.GetString(2);
                    if (!lst.Contains(serial))
                    {
                        error.Add(new JobError(ErrorWin.LogWin, "Logger " + serial + " is set to use data outside the job's installation period.", serial));
                        DateTime jobStart = reader.GetDateTime(3);
                        DateTime loggerStart = reader.GetDateTime(4);
                        DateTime jobEnd = reader.GetDateTime(5);
                        DateTime loggerEnd = reader.GetDateTime(6);
                        // The indented detail lines repeat the query's two comparisons so the user
                        // sees which boundary was crossed, including the one-day allowance at the
                        // end.
                        if(jobStart>loggerStart) error.Add(new JobError(ErrorWin.JobWin, "     Job starts " + jobStart.ToShortDateString() +"; using data from " + loggerStart.ToShortDateString()+"."));
                        if(jobEnd.AddDays(1)<loggerEnd) error.Add(new JobError(ErrorWin.JobWin, "     Job ends " + jobEnd.ToShortDateString() +"; using data from " + loggerEnd.ToShortDateString()+"."));
                        lst.Add(serial);
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
                // Errors found before the exception stay in the list, and this general message is
                // appended to them.
                error.Add(new JobError(ErrorWin.LogWin, "There was a problem trying to analyze your job."));
            }
            finally
            {
                Close(conn);
            }

            return error;
        }

        /// <summary>
        /// Only the first joined row is inspected, and rows with readings come first. A job that
        /// has a server ID cannot be deleted.
        /// Rows are removed in dependency order: memory data, then loggers, then rates, then the
        /// job.
        /// </summary>
        public bool DeleteJob(int jId)
        {
            bool result = true;
            bool delete = true;
            OleDbConnection conn = new OleDbConnection(dbConnectionString);
            try
            {
                Open(conn);
                // The left joins still return one row for a job with no loggers or readings, with
                // nulls in those columns.
                string cmd = "SELECT J.ServerJobID, L.DataLoggerID, M.MemoryId FROM (JobTable AS J LEFT JOIN DataLoggerTable AS L ON J.JobID = L.JobID) LEFT JOIN MemoryDataTable AS M ON L.DataLoggerID = M.DataLoggerID WHERE J.JobID=? ORDER BY M.MemoryId DESC;";
                OleDbCommand command = new OleDbCommand(cmd, conn);
                command.Parameters.Add("@JobID", OleDbType.Char).Value = jId;
                OleDbDataReader reader = command.ExecuteReader();
                bool dataLoggers = false;
                if (reader.Read())
                {
                    // A nonzero server ID stops the delete after showing a message. Nothing is
                    // removed and the method returns false.
                    if (!reader.IsDBNull(0)) if (reader.GetInt32(0) != 0)
                        {
                            MessageBox.Show("This job has data that was loaded to the server.  It can not be deleted.");
                            return false;
                        }
                    // When readings exist, the user confirms once. The readings of all the job's
                    // loggers are then deleted at once, before the loggers, rates and job.
                    if (!reader.IsDBNull(2))
                    {
                        if (reader.GetInt32(2) != 0)
                        {
                            DialogResult dr = MessageBox.Show("This job has data loaded from data loggers.  Are you sure you want to delete it?", "Confirm", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.No) return false;
                            // Clearing delete skips the generic prompt below, since the user has
                            // already confirmed.
                            delete = false;
                            cmd = "DELETE M.DataLoggerID FROM MemoryDataTable AS M WHERE M.DataLoggerID in (SELECT L.DataLoggerID FROM DataLoggerTable AS L WHERE L.JobID=?);";
                            OleDbCommand command1 = new OleDbCommand(cmd, conn);
                            command1.Parameters.Add("@JobID", OleDbType.Integer).Value = jId;
                            command1.ExecuteNonQuery();
                            dataLoggers = true;
                        }
                    }
                    else if (!reader.IsDBNull(1))
                    {
                        if (reader.GetInt32(1) != 0)
                        {
                            DialogResult dr = MessageBox.Show("This job has data loggers assigned.  Are you sure you want to delete it?", "Confirm", MessageBoxButtons.YesNo);
                            if (dr == DialogResult.No) return false;
                            delete = false;
                            dataLoggers = true;
                        }
                    }

                    // A job with neither loggers nor readings still gets a confirmation prompt
                    // before anything is removed.
                    if (delete)
                    {
                        DialogResult dr = MessageBox.Show("Are you sure you want to delete this job?", "Confirm", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No) return false;
                    }

                    if (dataLoggers)
                    {
                        cmd = "DELETE L.JobID, L.DataLoggerID FROM DataLoggerTable AS L WHERE L.JobID=?;";
                        OleDbCommand command1 = new OleDbCommand(cmd, conn);
                        command1.Parameters.Add("@JobID", OleDbType.Integer).Value = jId;
                        command1.ExecuteNonQuery();
                    }
                    // Rate rows are removed before the job row they refer to.
                    cmd = "DELETE R.JobID FROM JobRatesTable AS R WHERE R.JobID=?;";
                    OleDbCommand command2 = new OleDbCommand(cmd, conn);
                    command2.Parameters.Add("@JobID", OleDbType.Integer).Value = jId;
                    command2.ExecuteNonQuery();
                    cmd = "DELETE J.JobID FROM JobTable AS J WHERE J.JobID=?;";
                    command2 = new OleDbCommand(cmd, conn);
                    command2.Parameters.Add("@JobID", OleDbType.Integer).Value = jId;
                    command2.ExecuteNonQuery();
                }
                // If the job ID returns no row at all, nothing is deleted and the result stays
                // true.
                reader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
                result = false;
            }
            finally
            {
                Close(conn);
            }
            return result;
        }

        /// <summary>
        /// Stores the server key and stamps DateSent with the current time. A nonzero key takes the
        /// job out of the not-sent list and makes DeleteJob refuse it. The new DateSent keeps the
        /// job out of the modified list until its next modification.
        /// </summary>
        public QueryResults SentToServer(int jobId, int jobKey)
        {
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string cmd = "update JobTable set ServerJobID=?, DateSent=Now() where JobId=?";
                    OleDbCommand command = new OleDbCommand(cmd, conn);
                    command.Parameters.Add("@ServerJobID", OleDbType.Char).Value = jobKey;
                    command.Parameters.Add("@JobId", OleDbType.Numeric).Value = jobId;
                    if (command.ExecuteNonQuery() < 0)
                        return QueryResults.UnknownError;
                    else
                        return QueryResults.Success;
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex);
                    return QueryResults.UnknownError;
                }
                finally
                {
                    Close(conn);
                }
            }
        }

        /// <summary>
        /// Applies one delay to every logger of the job. It returns true and marks the job modified
        /// when at least one logger row is updated.
        /// </summary>
        public bool SaveDelay(int jobId, int delay)
        {
            // Runs on the shared connection. MarkJobModified opens a second connection of its own
            // while this one is still open.
            bool result = false;
            try
            {
                Open(conn);
                string cmd = "UPDATE DataLoggerTable SET Delay = ? WHERE JobID=?;";
                OleDbCommand command = new OleDbCommand(cmd, conn);
                command.Parameters.Add("@Delay", OleDbType.Integer).Value = delay;
                command.Parameters.Add("@JobID", OleDbType.Integer).Value = jobId;
                // A job with no loggers updates zero rows, so it returns false and its
                // DateModified stays unchanged.
                if (command.ExecuteNonQuery() > 0)
                {
                    result = true;
                    MarkJobModified( jobId);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close( conn);
            }
            return result;
        }
    }
}
