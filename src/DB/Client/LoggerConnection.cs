/*
 * Reads and writes data-logger records, their light and occupancy readings, and area types in an
 * OLE DB database through one connection built from the inherited dbConnectionString. The usual
 * method passes that connection to the base class's Open, runs one or more parameterised commands,
 * hands any exception to ErrorHandler and calls Close in a finally block. Failures therefore come
 * back as default values (0, false, null, an empty or partial list, or an empty LoggerDataScope)
 * rather than as exceptions. Methods that change a logger or its readings call MarkJobModified
 * while the connection is still open, which stamps the owning job's DateModified. Three commands
 * are built once and reused, with their parameters cleared before each use. SaveReadings instead
 * opens the connection once and inserts every reading on it.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System;
using DL6.DBObj;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace DB.Client
{
    /// <summary>
    /// Derives from UserDB, which supplies the dbConnectionString, Open, Close and ErrorHandler
    /// members used throughout.
    /// </summary>
    public class LoggerConnection : UserDB
    {
        /// <summary>
        /// Signature of the confirmation callback that DeleteDataLogger raises; its parameters are
        /// a message box's text, caption and buttons.
        /// </summary>
        public delegate DialogResult PromptUserDelegate(string text, string caption, MessageBoxButtons buttons);
        /// <summary>
        /// When no handler is attached, DeleteDataLogger treats the answer as Yes and deletes
        /// without asking.
        /// </summary>
        public event PromptUserDelegate PromptUser;
        /// <summary>
        /// The one connection shared by every method and the three reusable commands; each method
        /// opens and closes it around its own work.
        /// </summary>
        private OleDbConnection conn;
        /// <summary>
        /// Earliest and latest reading of one logger, counting only readings whose time, moved
        /// forward by the shift in minutes ('n' means minutes for DateAdd), falls between startData
        /// and endData. The bracketed names are filled as parameters by DownloadInRange. Example:
        /// with a shift of 60, a reading stamped 09:30 is compared as 10:30. The returned Min and
        /// Max are the stored, unshifted times.
        /// </summary>
        private const string getDataRange = "SELECT Min([DateAndTime]), Max([DateAndTime]) FROM MemoryDataTable where DataLoggerID=? AND DateAdd('n', [shift], DateAndTime)>=[startData] and DateAdd('n', [shift], DateAndTime)<=[endData]";
        /// <summary>
        /// Same span over all of a logger's readings, with no window; both aggregates are NULL when
        /// the logger has none.
        /// </summary>
        private const string getData = "SELECT Min([DateAndTime]), Max([DateAndTime]) FROM MemoryDataTable WHERE DataLoggerID=?";
        /// <summary>
        /// Used by SaveDataLoggerMemoryData to insert one row per reading.
        /// </summary>
        private const string insertMemory = "insert into MemoryDataTable(DataLoggerID, DateAndTime, Light, Occupancy) values(?,?,?,?)";
        /// <summary>
        /// These commands are built once over conn and reused. Their parameter collections persist
        /// between calls, so each user clears them first.
        /// </summary>
        private OleDbCommand range;
        private OleDbCommand down;
        private OleDbCommand insert;

        /// <summary>
        /// Only builds objects; nothing is opened here, so the connection is first opened by
        /// whichever method runs first.
        /// </summary>
        public LoggerConnection() : base()
        {
            conn = new OleDbConnection(dbConnectionString);
            range = new OleDbCommand(getDataRange, conn);
            down = new OleDbCommand(getData, conn);
            insert = new OleDbCommand(insertMemory, conn);
            
        }
        /// <summary>
        /// Runs when the garbage collector finalizes the object and passes the connection to Close.
        /// </summary>
        ~LoggerConnection()
        {
            Close(conn);
        }
        /// <summary>
        /// Sets DateModified to the database's current time on the job that owns logger logId,
        /// found through DataLoggerTable. It neither opens nor closes conn, so callers must have it
        /// open, and it must run while the logger row still exists. Returns false only on a
        /// negative count or an exception; zero matched rows still gives true.
        /// </summary>
        private bool MarkJobModified(int logId)
        {
            bool ret;
            try
            {
                // [l] is not a column, so the database treats it as the single parameter filled
                // below.
                string q = "update JobTable set DateModified=Now() where JobId IN (SELECT JobID FROM DataLoggerTable WHERE DataLoggerID=[l]);";
                OleDbCommand mark = new OleDbCommand(q, conn);
                mark.Parameters.Add("@l", OleDbType.Numeric).Value = logId;
                if (mark.ExecuteNonQuery() < 0) ret = false;
                else ret = true;
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Serial numbers of the job's loggers that have at least one saved reading; empty on
        /// error.
        /// </summary>
        public List<string> GetSavedLoggers(int jobid)
        {
            string q = "select dl.SerialNumber from DataLoggerTable as dl where dl.JobID=? and (select count(*) from MemoryDataTable where DataLoggerID=dl.DataLoggerID) > 0";
            List<string> results = new List<string>();

            try
            {
                Open(conn);
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                // OleDbCommand binds parameters by position, not by the name given here, so each
                // Add must follow the order of the ? marks.
                addCmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                using (OleDbDataReader reader = addCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetString throws on NULL; the catch below then ends the loop and the
                        // rows read so far are returned.
                        results.Add(reader.GetString(0));
                    }
                    reader.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return results;
        }

        /// <summary>
        /// Loggers in the given job and group that have saved readings. A groupID of 0 returns
        /// nothing because of the GroupID&lt;&gt;0 test.
        /// </summary>
        public List<DataLogger> GetSavedLoggersForGroup(int jobID, int groupID)
        {
            List<DataLogger> results = new List<DataLogger>();

            // DISTINCT collapses identical serial, location and name triples. The LEFT JOIN keeps
            // loggers whose group row is missing, giving a NULL name.
            string q = "select distinct dl.SerialNumber, dl.RoomLocation, gt.GroupName " +
                    "from DataLoggerTable as dl " +
                    "LEFT JOIN GroupTable as gt ON dl.GroupID = gt.GroupID " +
                    "where (dl.JobID=?) and (dl.GroupID=?) and (dl.GroupID<>0) and " +
                    "(select count(*) from MemoryDataTable where DataLoggerID=dl.DataLoggerID) > 0";

            try
            {
                Open(conn);
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                addCmd.Parameters.Add("@GroupID", OleDbType.Integer).Value = groupID;
                using (OleDbDataReader reader = addCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DataLogger dl = new DataLogger();
                        // Serial and location have no NULL check; a NULL here throws, and the
                        // catch returns the list built so far.
                        dl.SerialNumber = reader.GetString(0);
                        dl.RoomLocation = reader.GetString(1);
                        string gName = "";
                        // The group name comes from the LEFT JOIN and may be NULL; in that case it
                        // becomes an empty string.
                        if (!reader.IsDBNull(2)) gName = reader.GetString(2);
                        dl.Group.GroupName = gName;
                        results.Add(dl);
                    }
                    reader.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return results;
        }

		/// <summary>
		/// Candidates for adding to a group: loggers of the job with saved readings that are either
		/// in another group or ungrouped (GroupID 0). Example: a groupID of 5 returns loggers in
		/// group 2 or 0, but not those in 5.
		/// </summary>
		public List<DataLogger> GetAvailableLoggersForGroup(int jobID, int groupID)
        {
            List<DataLogger> results = new List<DataLogger>();

			string q = "select distinct dl.SerialNumber, dl.RoomLocation, gt.GroupName " +
					"from DataLoggerTable as dl " +
					"LEFT JOIN GroupTable as gt ON dl.GroupID = gt.GroupID " +
					"where dl.JobID=? and ((dl.GroupID<>?) or (dl.GroupID=0)) and " +
					"(select count(*) from MemoryDataTable where DataLoggerID=dl.DataLoggerID) > 0";

            try
            {
                Open(conn);
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                addCmd.Parameters.Add("@GroupID", OleDbType.Integer).Value = groupID;
                using (OleDbDataReader reader = addCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DataLogger dl = new DataLogger();
                        dl.SerialNumber = reader.GetString(0);
                        dl.RoomLocation = reader.GetString(1);
                        string gName = "";
                        if (!reader.IsDBNull(2)) gName = reader.GetString(2);
                        dl.Group.GroupName = gName;
                        results.Add(dl);
                    }
                    reader.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }

            return results;
        }

        /// <summary>
        /// Every logger of the job with its area type and group details, ordered by DataLoggerID.
        /// The inner join to AreaTypeTable drops loggers whose AreaTypeID has no match. The group
        /// and group-area joins are LEFT joins, so ungrouped loggers stay in the result.
        /// </summary>
        public List<DataLogger> GetLoggersForJob(int jobid)
        {
			List<DataLogger> results = new List<DataLogger>();
            try
            {
                // The reader below addresses columns 0 to 29 in this select order, so adding or
                // moving a column means renumbering those reads.
                string q = "select dl.DataLoggerID, dl.SerialNumber, dl.RoomLocation, [at].AreaType, dl.Delay, dl.ExistingWattage, dl.RetrofitWattage, dl.AddShift, dl.GroupID, dl.InstallDate, dl.RemovalDate, dl.ShiftDays, dl.ShiftHours, dl.ShiftMin, dl.AreaTypeID, dl.LoggerDateTime, dl.SystemDateTime, g.Location, g.Delay As GroupDelay, g.ExistingWattage As GroupExisting, g.RetrofitWattage as GroupRetro, g.AreaTypeID as GroupAreaId, ga.AreaType as GroupArea, g.GroupName, g.ServerId, dl.StartOfUsedData, dl.EndOfUsedData, [at].AreaCode as LogCode, ga.AreaCode as GroupCode, dl.Exclude " +
                        " from (((DataLoggerTable as dl inner join AreaTypeTable as [at] on dl.AreaTypeID=[at].AreaTypeID) " +
                        "LEFT JOIN GroupTable AS g ON dl.GroupID=g.GroupID) LEFT JOIN AreaTypeTable AS ga ON g.AreaTypeID=ga.AreaTypeID) " +
                        " where dl.JobID=? ORDER BY dl.DataLoggerID";
                Open(conn);
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                using (OleDbDataReader reader = addCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DataLogger dl = new DataLogger();
                        // Each field is copied only when it is non-NULL; otherwise DataLogger
                        // keeps its own default. Each Get call must match its column type: Delay,
                        // GroupID and the AreaTypeIDs are read as 16-bit, and wattages and shift
                        // parts as 32-bit.
                        if (!reader.IsDBNull(0)) dl.DataLoggerID = reader.GetInt32(0);
                        if (!reader.IsDBNull(1)) dl.SerialNumber = reader.GetString(1);
                        if (!reader.IsDBNull(2)) dl.RoomLocation = reader.GetString(2);
                        if (!reader.IsDBNull(3)) dl.AreaType.Name = reader.GetString(3);
                        if (!reader.IsDBNull(4)) dl.Delay = reader.GetInt16(4);
                        if (!reader.IsDBNull(5)) dl.ExistingWattage = reader.GetInt32(5);
                        if (!reader.IsDBNull(6)) dl.RetrofitWattage = reader.GetInt32(6);
						if (!reader.IsDBNull(7)) dl.ShiftAdd = reader.GetBoolean(7);
                        if (!reader.IsDBNull(8)) dl.Group.GroupID = reader.GetInt16(8);
                        // Group name and server id sit at 23 and 24 but are read here beside the
                        // other group fields.
                        if (!reader.IsDBNull(23)) dl.Group.GroupName = reader.GetString(23);
                        if (!reader.IsDBNull(24)) dl.Group.ServerId = reader.GetInt32(24);
                        if (!reader.IsDBNull(9)) dl.StartDate = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10)) dl.EndDate = reader.GetDateTime(10);
                        if (!reader.IsDBNull(11)) dl.ShiftDays = reader.GetInt32(11);
                        if (!reader.IsDBNull(12)) dl.ShiftHours = reader.GetInt32(12);
                        if (!reader.IsDBNull(13)) dl.ShiftMinutes = reader.GetInt32(13);
                        if (!reader.IsDBNull(14)) dl.AreaType.ID = reader.GetInt16(14);
                        if (!reader.IsDBNull(15)) dl.LoggerDate = reader.GetDateTime(15);
                        if (!reader.IsDBNull(16)) dl.SystemDate = reader.GetDateTime(16);
                        if (!reader.IsDBNull(17)) dl.Group.Location = reader.GetString(17);
                        if (!reader.IsDBNull(18)) dl.Group.Delay = reader.GetInt16(18);
                        if (!reader.IsDBNull(19)) dl.Group.ExistingWattage = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) dl.Group.RetrofitWattage = reader.GetInt32(20);
                        if (!reader.IsDBNull(21)) dl.Group.AreaType.ID = reader.GetInt16(21);
                        if (!reader.IsDBNull(22)) dl.Group.AreaType.Name = reader.GetString(22);
						// The used window falls back to the install date: StartOfUsedData (25) if
						// it is set, else InstallDate (9), else DataLogger's default. Example:
						// with 25 NULL and 9 set, StartUsing takes the install date.
						if (!reader.IsDBNull(25)) dl.StartUsing = reader.GetDateTime(25);
						else if (!reader.IsDBNull(9)) dl.StartUsing = reader.GetDateTime(9);
						// EndUsing likewise prefers EndOfUsedData (26) and falls back to
						// RemovalDate (10).
						if (!reader.IsDBNull(26)) dl.EndUsing = reader.GetDateTime(26);
						else if (!reader.IsDBNull(10)) dl.EndUsing = reader.GetDateTime(10);
                        if (!reader.IsDBNull(27)) dl.AreaType.Code = reader.GetString(27);
                        if (!reader.IsDBNull(28)) dl.Group.AreaType.Code = reader.GetString(28);
                        if (!reader.IsDBNull(29)) dl.Exclude = reader.GetBoolean(29);
                        results.Add(dl);
                    }
                    reader.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return results;
        }

        /// <summary>
        /// Chooses the windowed span when inRange is true, otherwise the span of all readings.
        /// Either path yields an empty LoggerDataScope when there is nothing to report.
        /// </summary>
        public LoggerDataScope LoggerHasDownload(DataLogger log, bool inRange)
        {
            if(inRange)
                return DownloadInRange(log);
            else
                return Download(log);
        }

        /// <summary>
        /// Returns the first and last stored times of this logger's readings inside the shifted
        /// used window. It returns an empty LoggerDataScope when none match, when no row comes
        /// back, or when anything throws.
        /// </summary>
        private LoggerDataScope DownloadInRange(DataLogger log)
        {
            LoggerDataScope results ;
            try
            {
                Open(conn);
                // Clear first: range is shared, and without this each call would append four more
                // parameters to those of the previous call.
                range.Parameters.Clear();
                range.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = log.DataLoggerID;
                // ShiftTime supplies the minutes that DateAdd adds to each reading's time before
                // it is compared with the window.
                range.Parameters.Add("@shift", OleDbType.Integer).Value = log.ShiftTime;
                range.Parameters.Add("@startData", OleDbType.Date).Value = log.StartUsing;
                range.Parameters.Add("@endData", OleDbType.Date).Value = log.EndUsing;
                OleDbDataReader re = range.ExecuteReader();
                if (re.Read())
                {
                    // An aggregate over no matching rows still returns one row, with NULL Min and
                    // Max. The NULL test, not Read, is what detects the empty case.
                    if (re.IsDBNull(0))
                    { 
                        results = new LoggerDataScope(); 
                    }
                    else
                    {
                        // Min and Max are both non-NULL here, since they come from the same set of
                        // rows.
                        results = new LoggerDataScope(re.GetDateTime(0), re.GetDateTime(1));
                    }
                }
                else
                    results = new LoggerDataScope();
                re.Close();
            }
            catch (Exception oe)
            {
                results = new LoggerDataScope();
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return results;
        }

        /// <summary>
        /// Same flow as DownloadInRange, but over every reading of the logger with no window or
        /// shift.
        /// </summary>
        private LoggerDataScope Download(DataLogger log)
        {
            LoggerDataScope results;
            try
            {
                Open(conn);
                // The command is reused, so stale parameters are cleared before the id is added.
                down.Parameters.Clear();
                down.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = log.DataLoggerID;
                OleDbDataReader re = down.ExecuteReader();
                if (re.Read())
                {
                    if (re.IsDBNull(0))
                    {
                        results = new LoggerDataScope();
                    }
                    else
                    {
                        results = new LoggerDataScope(re.GetDateTime(0), re.GetDateTime(1));
                    }
                }
                else
                    results = new LoggerDataScope();
                re.Close();
            }
            catch (Exception oe)
            {
                results = new LoggerDataScope();
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return results;
        }

        /// <summary>
        /// True when no logger in the job already has serial sn. A lookup error also leaves true.
        /// </summary>
        public bool UniqueSerial(int jobid, string sn)
        {
            bool ret = true;

            try
            {
                Open(conn);
                string q = "select DataLoggerID from DataLoggerTable where JobID=? AND SerialNumber=?";
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                addCmd.Parameters.Add("@SerialNumber", OleDbType.VarChar).Value = sn;
                OleDbDataReader reader = addCmd.ExecuteReader();
                if (reader.Read())
                    ret = false;
                reader.Close();
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return ret;
        }

        /// <summary>
        /// Loads one logger by id. Returns null when no row matches or the query throws. Only
        /// AreaType.ID is set; area names and group fields are not loaded here.
        /// </summary>
        public DataLogger GetDataLoggerInfo(int logId)
        {
			DataLogger dl = null;
            try
            {
                Open(conn);
                string q = "select RoomLocation, Delay, ExistingWattage, RetrofitWattage, AddShift, DataLoggerID, AreaTypeID, SerialNumber, InstallDate, RemovalDate, ShiftDays, ShiftHours, ShiftMin, LoggerDateTime, SystemDateTime, StartOfUsedData, EndOfUsedData, Exclude  from DataLoggerTable where DataLoggerID=?";
                OleDbCommand cmd = new OleDbCommand(q, conn);
                cmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = logId;
                OleDbDataReader re = cmd.ExecuteReader();
                if (re.Read())
                {
                    dl = new DataLogger();
                    if (!re.IsDBNull(0)) dl.RoomLocation = re.GetString(0);
                    if (!re.IsDBNull(1)) dl.Delay = re.GetInt16(1);
                    if (!re.IsDBNull(2)) dl.ExistingWattage = re.GetInt32(2);
                    if (!re.IsDBNull(3)) dl.RetrofitWattage = re.GetInt32(3);
                    if (!re.IsDBNull(4)) dl.ShiftAdd = re.GetBoolean(4);
                    if (!re.IsDBNull(5)) dl.DataLoggerID = re.GetInt32(5);
                    if (!re.IsDBNull(6)) dl.AreaType.ID = re.GetInt16(6);
                    if (!re.IsDBNull(7)) dl.SerialNumber = re.GetString(7);
                    if (!re.IsDBNull(8)) dl.StartDate = re.GetDateTime(8);
                    if (!re.IsDBNull(9)) dl.EndDate = re.GetDateTime(9);
                    if (!re.IsDBNull(10)) dl.ShiftDays = re.GetInt32(10);
                    if (!re.IsDBNull(11)) dl.ShiftHours = re.GetInt32(11);
                    if (!re.IsDBNull(12)) dl.ShiftMinutes = re.GetInt32(12);
                    if (!re.IsDBNull(13)) dl.LoggerDate = re.GetDateTime(13);
                    if (!re.IsDBNull(14)) dl.SystemDate = re.GetDateTime(14);
					// When StartOfUsedData is NULL, the used window starts at StartDate. By this
					// point StartDate holds InstallDate or, if that was NULL too, DataLogger's
					// default.
					if (!re.IsDBNull(15)) dl.StartUsing = re.GetDateTime(15);
					else dl.StartUsing = dl.StartDate;
					// Same fallback for the end of the window, using EndDate.
					if (!re.IsDBNull(16)) dl.EndUsing = re.GetDateTime(16);
					else dl.EndUsing = dl.EndDate;
                    if (!re.IsDBNull(17)) dl.Exclude = re.GetBoolean(17);
                }
                re.Close();
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return dl;
        }
		/// <summary>
		/// Same as the id overload, but looks the logger up by job and serial number and takes the
		/// first row the reader returns. DataLoggerID is selected at both 5 and 8, so every later
		/// column sits one index higher than in the other overload. Exclude is not selected and
		/// keeps its default.
		/// </summary>
		public DataLogger GetDataLoggerInfo(int jId, string sn)
		{
			DataLogger dl = null;
			try
			{
				Open(conn);
				string q = "select RoomLocation, Delay, ExistingWattage, RetrofitWattage, AddShift, DataLoggerID, AreaTypeID, SerialNumber, DataLoggerID, InstallDate, RemovalDate, ShiftDays, ShiftHours, ShiftMin, LoggerDateTime, SystemDateTime, StartOfUsedData, EndOfUsedData from DataLoggerTable where JobID=? AND SerialNumber=?";
				OleDbCommand cmd = new OleDbCommand(q, conn);
				cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jId;
				cmd.Parameters.Add("@SerialNumber", OleDbType.Char).Value = sn;
				OleDbDataReader re = cmd.ExecuteReader();
				if (re.Read())
				{
					dl = new DataLogger();
					if (!re.IsDBNull(0)) dl.RoomLocation = re.GetString(0);
					if (!re.IsDBNull(1)) dl.Delay = re.GetInt16(1);
					if (!re.IsDBNull(2)) dl.ExistingWattage = re.GetInt32(2);
					if (!re.IsDBNull(3)) dl.RetrofitWattage = re.GetInt32(3);
					if (!re.IsDBNull(4)) dl.ShiftAdd = re.GetBoolean(4);
					if (!re.IsDBNull(5)) dl.DataLoggerID = re.GetInt32(5);
					if (!re.IsDBNull(6)) dl.AreaType.ID = re.GetInt16(6);
					if (!re.IsDBNull(7)) dl.SerialNumber = re.GetString(7);
					if (!re.IsDBNull(8)) dl.DataLoggerID = re.GetInt32(8);
					if (!re.IsDBNull(9)) dl.StartDate = re.GetDateTime(9);
					if (!re.IsDBNull(10)) dl.EndDate = re.GetDateTime(10);
					if (!re.IsDBNull(11)) dl.ShiftDays = re.GetInt32(11);
					if (!re.IsDBNull(12)) dl.ShiftHours = re.GetInt32(12);
					if (!re.IsDBNull(13)) dl.ShiftMinutes = re.GetInt32(13);
					if (!re.IsDBNull(14)) dl.LoggerDate = re.GetDateTime(14);
					if (!re.IsDBNull(15)) dl.SystemDate = re.GetDateTime(15);
					if (!re.IsDBNull(16)) dl.StartUsing = re.GetDateTime(16);
					else dl.StartUsing = dl.StartDate;
					if (!re.IsDBNull(17)) dl.EndUsing = re.GetDateTime(17);
					else dl.EndUsing = dl.EndDate;
				}
				re.Close();
			}
			catch (Exception oe)
			{
				ErrorHandler(oe);
			}
			finally
			{
				Close(conn);
			}

			return dl;
		}


        /// <summary>
        /// Returns the id of the job's logger with that serial, or 0 when none exists or the lookup
        /// fails. With duplicate serials it is whichever row the reader returns first.
        /// </summary>
        public int GetDataLoggerID(int jobid, string serialNumber)
        {
            int dataLoggerID = 0;
            try
            {
                Open(conn);
                OleDbCommand cmd = new OleDbCommand("select DataLoggerID from DataLoggerTable where JobID=? and SerialNumber=?", conn);
                cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                cmd.Parameters.Add("@SerialNumber", OleDbType.Char).Value = serialNumber;
                OleDbDataReader re = cmd.ExecuteReader();
                if (re.Read())
                {
                    dataLoggerID = re.GetInt32(0);
                }
                re.Close();
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }
            return dataLoggerID;
        }

        /// <summary>
        /// Inserts a logger with an Exclude flag, leaving install, removal, logger and system dates
        /// unset. It then reads back the new id and stamps the job. Returns the new DataLoggerID,
        /// or 0 if the insert or the read-back failed.
        /// </summary>
        public int InsertLogger(int jobid, string serialNumber, string location, int area,
            int delay, int existingWattage, int retrofitWattage,
            long days, long hrs, long mins, bool addShift, DateTime su, DateTime eu, bool exc)
        {
            int dataLoggerId = 0;
            try
            {
                Open(conn);

                // The bracketed names are not columns, so each becomes a parameter, filled by the
                // Add calls below in this order.
                string q = "insert into DataLoggerTable(JobID, SerialNumber, RoomLocation, AreaTypeID, " +
                        "Delay, ExistingWattage, RetrofitWattage, ShiftDays, ShiftHours, ShiftMin, AddShift, " +
                        "StartOfUsedData, EndOfUsedData, Exclude) " +
                        " values([jId], [sn], [rl], [at], [dl], [ew], [rw], [sd], [sh], [sm], [as], [su], [eu], [exc])";
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@jId", OleDbType.Integer).Value = jobid;
                addCmd.Parameters.Add("@sn", OleDbType.Char).Value = serialNumber;
                addCmd.Parameters.Add("@rl", OleDbType.Char).Value = location;
                addCmd.Parameters.Add("@at", OleDbType.Integer).Value = area;
                addCmd.Parameters.Add("@dl", OleDbType.Integer).Value = delay;
                addCmd.Parameters.Add("@ew", OleDbType.Integer).Value = existingWattage;
                addCmd.Parameters.Add("@rw", OleDbType.Integer).Value = retrofitWattage;
                // days, hrs and mins are long values but are bound as 32-bit Integer parameters.
                addCmd.Parameters.Add("@sd", OleDbType.Integer).Value = days;
                addCmd.Parameters.Add("@sh", OleDbType.Integer).Value = hrs;
                addCmd.Parameters.Add("@sm", OleDbType.Integer).Value = mins;
                addCmd.Parameters.Add("@as", OleDbType.Boolean).Value = addShift;
                addCmd.Parameters.Add("@su", OleDbType.Date).Value = su;
                addCmd.Parameters.Add("@eu", OleDbType.Date).Value = eu;
                addCmd.Parameters.Add("@exc", OleDbType.Boolean).Value = exc;
                addCmd.ExecuteNonQuery();
                // Takes the largest DataLoggerID for this job and serial, which is the new row
                // when ids grow with each insert.
                q = "SELECT TOP 1 DataLoggerID FROM DataLoggerTable WHERE JobID=? AND SerialNumber=? ORDER BY DataLoggerID DESC;";
                OleDbCommand getcmd = new OleDbCommand(q, conn);
                getcmd.Parameters.Add("@JobID", OleDbType.Numeric).Value = jobid;
                getcmd.Parameters.Add("@SerialNumber", OleDbType.Char).Value = serialNumber;
                OleDbDataReader re = getcmd.ExecuteReader();
                if (re.Read())
                    dataLoggerId = re.GetInt32(0);
                re.Close();
                // Runs before Close, so the shared connection is still open. With an id of 0, the
                // update matches no job.
                MarkJobModified(dataLoggerId);
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return dataLoggerId;
        }
        /// <summary>
        /// Resolves an area type id. If areaId exists, it is returned; otherwise the id of the
        /// first row named type; otherwise type is inserted as a non-fixed area (Fixed 0) and the
        /// name lookup is repeated. Returns 0 on error. Example: areaId 9 absent and type already
        /// stored under id 4 gives 4.
        /// </summary>
        public int AreaType(int areaId, string type)
        {
            int retVal = 0;

            try
            {
                Open(conn);
                string q = "SELECT AreaTypeID FROM AreaTypeTable WHERE AreaTypeID=?;";
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@AreaTypeID", OleDbType.Numeric).Value = areaId;
                OleDbDataReader reader = addCmd.ExecuteReader();
                if (reader.Read())
                    retVal = areaId;
                else
                {
                    q = "SELECT AreaTypeID FROM AreaTypeTable WHERE AreaType=?;";
                    // addCmd is replaced by the name lookup here, which is why the same command
                    // can be re-run after the insert below.
                    addCmd = new OleDbCommand(q, conn);
                    addCmd.Parameters.Add("@AreaType", OleDbType.Char).Value = type;
                    reader = addCmd.ExecuteReader();
                    if (reader.Read())
                        retVal = reader.GetInt32(0);
                    else
                    {
                        q = "INSERT INTO AreaTypeTable(AreaType, Fixed) VALUES (?, 0);";
                        OleDbCommand cmd = new OleDbCommand(q, conn);
                        cmd.Parameters.Add("@AreaType", OleDbType.Char).Value = type;
                        cmd.ExecuteNonQuery();
                        // The previous reader is closed before addCmd runs again on the same
                        // connection.
                        reader.Close();
                        reader = addCmd.ExecuteReader();
                        if (reader.Read())
                            retVal = reader.GetInt32(0);
                    }
                }
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }
            return retVal;
        }
        /// <summary>
        /// Adds install and removal dates, fills both logger and system date with the current local
        /// time, and delegates to the full overload.
        /// </summary>
        public int InsertLogger(int jobid, string serialNumber, string location, int area,
            int delay, int existingWattage, int retrofitWattage, DateTime? installDate, DateTime? removalDate,
            long days, long hrs, long mins, bool addShift, DateTime su, DateTime eu)
        {
            return InsertLogger(jobid, serialNumber, location, area, delay, existingWattage, retrofitWattage, installDate, removalDate, days, hrs, mins, addShift, DateTime.Now, DateTime.Now, su, eu);
        }
        /// <summary>
        /// Full insert with every date column; Exclude is not written. Unlike the first
        /// InsertLogger, this overload does not call MarkJobModified.
        /// </summary>
        public int InsertLogger(int jobid, string serialNumber, string location, int area,
            int delay, int existingWattage, int retrofitWattage, DateTime? installDate, DateTime? removalDate,
            long days, long hrs, long mins, bool addShift, DateTime logDate, DateTime sysDate, DateTime su, DateTime eu)
        {
            int dataLoggerId = 0;
            try
            {
                Open(conn);
                string q = "insert into DataLoggerTable(JobID, SerialNumber, RoomLocation, AreaTypeID, " +
                        "Delay, ExistingWattage, RetrofitWattage, InstallDate, RemovalDate, ShiftDays, ShiftHours, ShiftMin, AddShift, " +
                        " LoggerDateTime, SystemDateTime, StartOfUsedData, EndOfUsedData) " +
                        " values([jId], [sn], [rl], [at], [dl], [ew], [rw], [id], [rd], [sd], [sh], [sm], [as], [ldt], [sdt], [su], [eu])";
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@jId", OleDbType.Integer).Value = jobid;
                addCmd.Parameters.Add("@sn", OleDbType.Char).Value = serialNumber;
                addCmd.Parameters.Add("@rl", OleDbType.Char).Value = location;
                addCmd.Parameters.Add("@at", OleDbType.Integer).Value = area;
                addCmd.Parameters.Add("@dl", OleDbType.Integer).Value = delay;
                addCmd.Parameters.Add("@ew", OleDbType.Integer).Value = existingWattage;
                addCmd.Parameters.Add("@rw", OleDbType.Integer).Value = retrofitWattage;
                // A null install or removal date is stored as DBNull. The cast to object lets ??
                // combine the nullable date with DBNull.Value.
                addCmd.Parameters.Add("@id", OleDbType.DBDate).Value = (object)installDate ?? DBNull.Value;
                addCmd.Parameters.Add("@rd", OleDbType.DBDate).Value = (object)removalDate ?? DBNull.Value;
                addCmd.Parameters.Add("@sd", OleDbType.Integer).Value = days;
                addCmd.Parameters.Add("@sh", OleDbType.Integer).Value = hrs;
                addCmd.Parameters.Add("@sm", OleDbType.Integer).Value = mins;
                addCmd.Parameters.Add("@as", OleDbType.Boolean).Value = addShift;
                addCmd.Parameters.Add("@ldt", OleDbType.Date).Value = logDate;
                addCmd.Parameters.Add("@sdt", OleDbType.Date).Value = sysDate;
                addCmd.Parameters.Add("@su", OleDbType.Date).Value = su;
                addCmd.Parameters.Add("@eu", OleDbType.Date).Value = eu;
                addCmd.ExecuteNonQuery();
                // Same read-back as the other overload: the largest id for this job and serial.
                q = "SELECT TOP 1 DataLoggerID FROM DataLoggerTable WHERE JobID=? AND SerialNumber=? ORDER BY DataLoggerID DESC;";
                OleDbCommand getcmd = new OleDbCommand(q, conn);
                getcmd.Parameters.Add("@JobID", OleDbType.Numeric).Value = jobid;
                getcmd.Parameters.Add("@SerialNumber", OleDbType.Char).Value = serialNumber;
                OleDbDataReader re = getcmd.ExecuteReader();
                if (re.Read())
                    dataLoggerId = re.GetInt32(0);
                re.Close();
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return dataLoggerId;
        }
        /// <summary>
        /// Updates the editable fields and Exclude of logger logId. Returns true and stamps the job
        /// only when exactly one row changed. A logId of 0 or below returns false without running
        /// the update.
        /// </summary>
        public bool SaveDataLoggerInfo(int logId, string location, int area,
            int delay, int existingWattage, int retrofitWattage,
            DateTime su, DateTime eu,
            long days, long hrs, long mins, bool addShift, bool excl)
        {
            bool ret = false;
            try
            {
                Open(conn);
                if (logId > 0)
                {
                    // The bracketed names fill by position, so the Add order below mirrors the SET
                    // list followed by the id.
                    string q = "update DataLoggerTable set RoomLocation=[rl], AreaTypeID=[at], Delay=[dl], " +
                        "ExistingWattage=[ew], RetrofitWattage=[rw], ShiftDays=[sd], ShiftHours=[sh], ShiftMin=[sm], " +
                        "AddShift=[as], StartOfUsedData=[su], EndOfUsedData=[eu], Exclude=[ex] where (DataLoggerID=[lid])";
                    OleDbCommand addCmd = new OleDbCommand(q, conn);
                    addCmd.Parameters.Add("@rl", OleDbType.Char).Value = location;
                    addCmd.Parameters.Add("@at", OleDbType.Integer).Value = area;
                    addCmd.Parameters.Add("@dl", OleDbType.Integer).Value = delay;
                    addCmd.Parameters.Add("@ew", OleDbType.Integer).Value = existingWattage;
                    addCmd.Parameters.Add("@rw", OleDbType.Integer).Value = retrofitWattage;
                    addCmd.Parameters.Add("@sd", OleDbType.Integer).Value = days;
                    addCmd.Parameters.Add("@sh", OleDbType.Integer).Value = hrs;
                    addCmd.Parameters.Add("@sm", OleDbType.Integer).Value = mins;
                    addCmd.Parameters.Add("@as", OleDbType.Boolean).Value = addShift;
                    addCmd.Parameters.Add("@su", OleDbType.Date).Value = su;
                    addCmd.Parameters.Add("@eu", OleDbType.Date).Value = eu;
                    addCmd.Parameters.Add("@ex", OleDbType.Boolean).Value = excl;
                    addCmd.Parameters.Add("@lid", OleDbType.Integer).Value = logId;
                    if (addCmd.ExecuteNonQuery() == 1)
                    {
                        ret = true;
                        MarkJobModified(logId);
                    }
                }
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return ret;
        }
        /// <summary>
        /// Passes the current time as both logger and system date, then delegates.
        /// </summary>
        public bool SaveDataLoggerInfo(int logId, string location, int area,
            int delay, int existingWattage, int retrofitWattage, DateTime installDate, DateTime removalDate,
            long days, long hrs, long mins, bool addShift, DateTime su, DateTime eu)
        {
            return SaveDataLoggerInfo(logId, location, area, delay, existingWattage, retrofitWattage, installDate, removalDate, days, hrs, mins, addShift, DateTime.Now, DateTime.Now, su, eu);
        }
        /// <summary>
        /// Like the 13-argument overload, but also writes install, removal, logger and system dates
        /// and leaves Exclude untouched. It uses the same one-row success rule.
        /// </summary>
        public bool SaveDataLoggerInfo(int logId, string location, int area,
            int delay, int existingWattage, int retrofitWattage, DateTime installDate, DateTime removalDate,
            long days, long hrs, long mins, bool addShift, DateTime logDate, DateTime sysDate, DateTime su, DateTime eu)
        {
            bool ret = false;
            try
            {
                Open(conn);
                if (logId > 0)
                {
                    // Plain ? marks: the names given to Add below are only labels, and their order
                    // is what binds them.
                    string q = "update DataLoggerTable set RoomLocation=?, AreaTypeID=?, Delay=?, " +
                        "ExistingWattage=?, RetrofitWattage=?, InstallDate=?, RemovalDate=?, ShiftDays=?, ShiftHours=?, ShiftMin=?, " +
                        "AddShift=?, LoggerDateTime=?, SystemDateTime=?, StartOfUsedData=?, EndOfUsedData=? where (DataLoggerID=?)";
                    OleDbCommand addCmd = new OleDbCommand(q, conn);
                    addCmd.Parameters.Add("@RoomLocation", OleDbType.Char).Value = location;
                    addCmd.Parameters.Add("@AreaTypeID", OleDbType.Integer).Value = area;
                    addCmd.Parameters.Add("@Delay", OleDbType.Integer).Value = delay;
                    addCmd.Parameters.Add("@ExistingWattage", OleDbType.Integer).Value = existingWattage;
                    addCmd.Parameters.Add("@RetrofitWattage", OleDbType.Integer).Value = retrofitWattage;
                    addCmd.Parameters.Add("@InstallDate", OleDbType.DBDate).Value = installDate;
                    addCmd.Parameters.Add("@RemovalDate", OleDbType.DBDate).Value = removalDate;
                    addCmd.Parameters.Add("@ShiftDays", OleDbType.Integer).Value = days;
                    addCmd.Parameters.Add("@ShiftHours", OleDbType.Integer).Value = hrs;
                    addCmd.Parameters.Add("@ShiftMin", OleDbType.Integer).Value = mins;
                    addCmd.Parameters.Add("@AddShift", OleDbType.Boolean).Value = addShift;
                    addCmd.Parameters.Add("@LoggerDateTime", OleDbType.Date).Value = logDate;
                    addCmd.Parameters.Add("@SystemDateTime", OleDbType.Date).Value = sysDate;
                    addCmd.Parameters.Add("@StartOfUsedData", OleDbType.Date).Value = su;
                    addCmd.Parameters.Add("@EndOfUsedData", OleDbType.Date).Value = eu;
                    addCmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = logId;
                    if (addCmd.ExecuteNonQuery() == 1)
                    {
                        ret = true;
                        MarkJobModified(logId);
                    }
                }
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return ret;
        }

        /// <summary>
        /// Writes only the used window, with the same one-row success rule and job stamp as
        /// SaveDataLoggerInfo.
        /// </summary>
        public bool SaveUsedDates(int logId, DateTime su, DateTime eu)
        {
            bool ret = false;
            try
            {
                Open(conn);
                if (logId > 0)
                {
                    string q = "update DataLoggerTable set StartOfUsedData=?, EndOfUsedData=? where (DataLoggerID=?)";
                    OleDbCommand addCmd = new OleDbCommand(q, conn);
                    addCmd.Parameters.Add("@StartOfUsedData", OleDbType.Date).Value = su;
                    addCmd.Parameters.Add("@EndOfUsedData", OleDbType.Date).Value = eu;
                    addCmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = logId;
                    if (addCmd.ExecuteNonQuery() == 1)
                    {
                        ret = true;
                        MarkJobModified(logId);
                    }
                }
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
            }
            finally
            {
                Close(conn);
            }

            return ret;
        }
        /// <summary>
        /// Removes logger loggerID, asking through PromptUser first if it has saved readings.
        /// Returns -3 only when the delete ran and affected other than one row. Every other outcome
        /// returns 1, including a declined prompt, a loggerID of 0 or below, and an exception.
        /// </summary>
        public int DeleteDataLogger(int loggerID)
        {
            int rVal = 1;
            // Defaults to Yes, so a missing handler lets the delete go ahead.
            DialogResult res = DialogResult.Yes;
            if (loggerID > 0)
            {
                bool canDelete = false;
                // IsDLMemoryDataSaved opens and closes conn itself, so it runs before this method
                // opens the connection.
                if (IsDLMemoryDataSaved(loggerID))
                {
                    if (PromptUser != null)
                        res = PromptUser("This has memory data saved for this job.  " +
                            "Deleting the data logger will result in losing the saved memory data.  " +
                            "Are you sure you want to remove this data logger from this job?",
                            "Warning", MessageBoxButtons.YesNo);
                    if (res == DialogResult.Yes) canDelete = true;
                }
                else
                    canDelete = true;
                if (canDelete)
                {
                    try
                    {
                        Open(conn);
                        // Must run before the delete: it finds the job through this logger's
                        // DataLoggerTable row, which is gone afterwards.
                        MarkJobModified(loggerID);
                        // Only the logger row is deleted here; this statement does not touch
                        // MemoryDataTable.
                        OleDbCommand command = new OleDbCommand("delete * from DataLoggerTable where DataLoggerID=?", conn);
                        command.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = loggerID;
                        if (command.ExecuteNonQuery() != 1)
                            rVal = -3;
                    }
                    catch (Exception o)
                    {
                        ErrorHandler(o);
                    }
                    finally
                    {
                        Close(conn);
                    }
                }
            }
            else
            {
                rVal = 1;
            }
            return rVal;
        }
        /// <summary>
        /// True when MemoryDataTable holds at least one row for the logger; false when it holds
        /// none or on error.
        /// </summary>
        public bool IsDLMemoryDataSaved(int loggerID)
        {
            bool ret = false;
            try
            {
                Open(conn);
                OleDbCommand get = new OleDbCommand("Select count(*) from MemoryDataTable WHERE DataLoggerID=?", conn);
                get.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = loggerID;
                using (OleDbDataReader r = get.ExecuteReader())
                {
                    if (r.Read())
                    {
                        int count = r.GetInt32(0);
                        if (count > 0)
                            ret = true;
                    }
                    r.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return ret;
        }
        /// <summary>
        /// Inserts each reading in order on one open connection, moving prog forward and adding
        /// each row's elapsed time to lst, and stops at the first failure. Returns Done and stamps
        /// the job only if every row was saved; otherwise it returns Error, with earlier rows
        /// already stored. Example: three readings where the second fails leaves one stored, prog
        /// at 1, and returns Error. Open and the control updates are outside any try, so their
        /// exceptions reach the caller.
        /// </summary>
        public string SaveReadings(Collection<LoggerData> dataCollection, int logId, ProgressBar prog, ListBox lst)
        {
            // allSaved stays true while every save succeeds. The job is marked as modified only in
            // that case.
            bool allSaved = true;
            string ret = "Done";
            Open(conn);
            // Maximum is the reading count, so Value reaches it only when every row is saved. An
            // empty collection sets 0, still stamps the job and returns Done.
            prog.Maximum = dataCollection.Count;
            int count = 0;
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            foreach (LoggerData n in dataCollection)
            {
                timer.Start();
                if (!SaveDataLoggerMemoryData(logId, n, conn))
                {
                    allSaved = false;
                    // This text is replaced by Error after the loop, since allSaved is now false.
                    ret = "Failed to save data for";
                    break;
                }
                timer.Stop();
                lst.Items.Add("saved:  " + timer.Elapsed);
                timer.Reset();
                ++count;
                prog.Value = count;
            }
            if (allSaved)
                MarkJobModified(logId);
            else
                ret = "Error";
            Close(conn);

            return ret;
        }
        /// <summary>
        /// Inserts one reading through the shared insert command on the connection the caller
        /// opened. If that connection is not open, it inserts nothing and returns true. It returns
        /// false when no row is inserted or an exception occurs.
        /// </summary>
        private bool SaveDataLoggerMemoryData(int dataLoggerId, LoggerData data, OleDbConnection conn)
        {
            bool ret = true;
            try
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    insert.Parameters.Clear();
                    insert.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = dataLoggerId;
                    // AddWithValue infers the OLE DB type from the runtime type of DateAndTime,
                    // unlike the explicitly typed parameters around it.
                    insert.Parameters.AddWithValue("@DateAndTime", data.DateAndTime);
                    // Light and Occupancy are bound as Boolean; GetReadings turns them back into 1
                    // or 0.
                    insert.Parameters.Add("@Light", OleDbType.Boolean).Value = data.Light;
                    insert.Parameters.Add("@Occupancy", OleDbType.Boolean).Value = data.Occupancy;
                    if (insert.ExecuteNonQuery() < 1) ret = false;
                }
            }
            catch (Exception o)
            {
                ret = false;
                ErrorHandler(o);
            }
            return ret;
        }

        /// <summary>
        /// Returns either no elements or two, minimum then maximum. Both aggregates are NULL
        /// together when the logger has no readings, and an error also leaves the list empty.
        /// </summary>
        public List<DateTime> GetMinMaxReadings(int logId)
        {
            List<DateTime> ret = new List<DateTime>();
            try
            {
                Open(conn);
                string q = "SELECT Min([DateAndTime]) AS [Min], Max([DateAndTime]) AS [Max] FROM MemoryDataTable WHERE DataLoggerID=?";
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = logId;
                using (OleDbDataReader reader = addCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0)) ret.Add(reader.GetDateTime(0));
                        if (!reader.IsDBNull(1)) ret.Add(reader.GetDateTime(1));
                    }
                    reader.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return ret;
        }

        /// <summary>
        /// All readings of the logger in time order. If reading a row throws, the rows read so far
        /// are returned.
        /// </summary>
        public List<LoggerData> GetReadings(int logId)
        {
            List<LoggerData> results = new List<LoggerData>();
            try
            {
                string q = "SELECT MemoryId, DateAndTime, Light, Occupancy FROM MemoryDataTable WHERE DataLoggerID=? ORDER BY DateAndTime;";
                Open(conn);
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = logId;
                using (OleDbDataReader reader = addCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LoggerData ld = new LoggerData();
                        if (!reader.IsDBNull(0)) ld.MemoryId = reader.GetInt32(0);
                        if (!reader.IsDBNull(1)) ld.DateAndTime = reader.GetDateTime(1);
                        // Boolean columns map to 1 or 0; a NULL leaves LoggerData's default.
                        if (!reader.IsDBNull(2))
                            if (reader.GetBoolean(2)) ld.Light = 1;
                            else ld.Light = 0;
                        if (!reader.IsDBNull(3))
                            if (reader.GetBoolean(3)) ld.Occupancy = 1;
                            else ld.Occupancy = 0;
                        results.Add(ld);
                    }
                    reader.Close();
                }
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }

            return results;
        }

        /// <summary>
        /// Deletes every reading of the logger and stamps its job. Returns true whenever the
        /// statement runs without error, even if it removed nothing.
        /// </summary>
        public bool DeleteMemoryData(int logId)
        {
            bool r = false;
            try
            {
                Open(conn);

                OleDbCommand command = new OleDbCommand("delete * from MemoryDataTable where DataLoggerID=?", conn);
                command.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = logId;
                command.ExecuteNonQuery();
                r = true;
                // Stamping after the delete still finds the job, because the logger row itself is
                // kept.
                MarkJobModified(logId);
            }
            catch (Exception o)
            {
                ErrorHandler(o);
            }
            finally
            {
                Close(conn);
            }
            return r;
        }
        /// <summary>
        /// Records logKey as the logger's server id. Reports Success whenever the update runs,
        /// including when no row matches logId, and UnknownError on an exception or a negative
        /// count.
        /// </summary>
        public QueryResults SentToServer(int logId, int logKey)
        {
            QueryResults r;
            try
            {
                Open(conn);
                string q = "update DataLoggerTable set ServerLogID=? where DataLoggerID=?";
                OleDbCommand addCmd = new OleDbCommand(q, conn);
                addCmd.Parameters.Add("@ServerLogID", OleDbType.Char).Value = logKey;
                addCmd.Parameters.Add("@DataLoggerID", OleDbType.Numeric).Value = logId;
                if (addCmd.ExecuteNonQuery() > -1)
                    r = QueryResults.Success;
                else r = QueryResults.UnknownError;
            }
            catch (Exception oe)
            {
                ErrorHandler(oe);
                r = QueryResults.UnknownError;
            }
            finally
            {
                Close(conn);
            }
            return r;
        }
    }
}
