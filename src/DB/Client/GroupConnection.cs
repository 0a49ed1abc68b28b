using System;
using System.Collections.Generic;
using DL6.DBObj;
using System.Data.OleDb;

namespace DB.Client
{
    /// <summary>
    /// This class has the methods required to fetch/insert/update
    /// data from/into the GroupTable within the MS Access
    /// </summary>
    public class GroupConnection : UserDB
    {
        /// <summary>
        /// Each method opens and closes its own connection. Exceptions go to ErrorHandler, and the
        /// method then returns whatever result it had built before the failure.
        /// </summary>
        public GroupConnection()
        { }

        /// <summary>
        /// Fetch the unique names of all groups saved in the database for a job
        /// Use this to populate the ComboBox control,
        /// </summary>
        /// <param name="jobID">Job Number</param>
        /// <returns>A Dictionary of GroupID and GroupName</returns>
        public Dictionary<int, string> GetSavedGroupNames(int jobID)
        {
            // This stays empty when the job has no groups or the query fails before the first row.
            Dictionary<int, string> resultList = new Dictionary<int, string>();
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                OleDbDataReader dr = null;
                try
                {
                    Open(conn);
                    string query = "SELECT GroupID, GroupName from GroupTable WHERE JobID=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                    using (dr = cmd.ExecuteReader())
                    {
                        // A null GroupName makes GetString throw, and the rows read so far are
                        // still returned.
                        while (dr.Read())
                            resultList.Add(dr.GetInt32(0), dr.GetString(1));
                        dr.Close();
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Get the information of the group in the database given the group id
        /// </summary>
        /// <param name="groupID">Group ID assigned by database to represent a group</param>
        /// <returns>LoggerGroup obj with the required information in the DB</returns>
        public LoggerGroup GetGroupInformation(int groupID)
        {
            LoggerGroup resultGroup = new LoggerGroup();
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                OleDbDataReader dr = null;
                try
                {
                    Open(conn);
                    // The LEFT JOIN keeps a group whose AreaTypeID has no AreaTypeTable row.
                    // AreaType is then null, which is why column 9 is checked.
                    string query = "SELECT G.GroupID, G.Location, G.AreaTypeID, G.Delay, G.ExistingWattage, " 
                                 + "G.RetrofitWattage, G.GroupName, G.InstallDate, G.RemovalDate, A.AreaType "
                                 + "FROM GroupTable AS G LEFT JOIN AreaTypeTable AS A ON G.AreaTypeID = A.AreaTypeID "
                                 + "WHERE G.[GroupID]=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@GroupID", OleDbType.Integer).Value = groupID;
                    using (dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // Columns are read by ordinal in SELECT-list order (0 GroupID through
                            // 9 AreaType), so reordering the SELECT changes what each read gets.
                            resultGroup.GroupID = dr.GetInt32(0);
                            resultGroup.GroupName = dr.GetString(6);
                            if(!dr.IsDBNull(1)) resultGroup.Location = dr.GetString(1);
                            // GetInt16 does no conversion, so AreaTypeID and Delay must be 16-bit
                            // integer columns. GroupName, AreaTypeID, Delay and the wattages are
                            // read without a null check.
                            resultGroup.AreaType.ID = dr.GetInt16(2);
                            if (!dr.IsDBNull(9)) resultGroup.AreaType.Name = dr.GetString(9);
                            resultGroup.Delay = dr.GetInt16(3);
                            resultGroup.ExistingWattage = dr.GetInt32(4);
                            resultGroup.RetrofitWattage = dr.GetInt32(5);
                            if(!dr.IsDBNull(7)) resultGroup.InstallDate = dr.GetDateTime(7);
                            if(!dr.IsDBNull(8)) resultGroup.RemovedDate = dr.GetDateTime(8);
                        }
                        dr.Close();
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return resultGroup;
        }

        /// <summary>
        /// List all loggers with the group from the table.
        /// This is for testing, but can be used to list the loggers
        /// in a view control
        /// </summary>
        /// <returns>List of DataLogger with all logger information</returns>
        public List<DataLogger> GetLoggersWithGroup(int jobid)
        {
            List<DataLogger> loggers = new List<DataLogger>();
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                OleDbDataReader dr = null;
                try
                {
                    Open(conn);
                    // The RIGHT JOIN keeps every logger of the job, including those whose GroupID
                    // matches no group (for example 0). The G columns are then null.
                    string query = "SELECT L.DataLoggerID, L.SerialNumber, L.RoomLocation, G.GroupID, G.GroupName "
                                 + "FROM GroupTable AS G RIGHT JOIN DataLoggerTable AS L ON G.GroupID = L.GroupID "
                                 + "WHERE L.JobID=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                    using (dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            DataLogger logger = new DataLogger();
                            if (!dr.IsDBNull(0)) logger.DataLoggerID = dr.GetInt32(0);
                            if(!dr.IsDBNull(1)) logger.SerialNumber = dr.GetString(1);
                            if(!dr.IsDBNull(2)) logger.RoomLocation = dr.GetString(2);
                            if(!dr.IsDBNull(3)) logger.Group.GroupID = dr.GetInt32(3);
                            if(!dr.IsDBNull(4)) logger.Group.GroupName = dr.GetString(4);
                            loggers.Add(logger);
                        }
                        dr.Close();
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return loggers;
        }

        /// <summary>
        /// Bind loggers to the group identified by the group id given
        /// </summary>
        /// <param name="loggers">List of logger's data logger ids to be assigned with the group</param>
        /// <returns>True if the operation is successful. False otherwise</returns>
        public bool BindLoggersToGroup(List<int> loggers, int groupID)
        {
            // Example: loggers [5, 0, 7] updates 5 and 7 and returns false. An empty list updates
            // nothing and returns true.
            bool result = false;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    // Any ID of zero or less, or any update that does not touch exactly one row,
                    // clears this flag. The loop keeps going, and there is no transaction, so a
                    // false result can still leave some loggers bound.
                    bool retflag = true;
                    Open(conn);
                    string query = "update DataLoggerTable set GroupID=? where DataLoggerID=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    foreach (int eachLogger in loggers)
                        if (eachLogger > 0)
                        {
                            // OleDb binds '?' markers by position, not by name. GroupID must be
                            // added before DataLoggerID to match the SQL, so both are re-added on
                            // every iteration.
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add("@GroupID", OleDbType.Integer).Value = groupID;
                            cmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = eachLogger;
                            if (cmd.ExecuteNonQuery() != 1) retflag = false;
                        }
                        else retflag = false;
                    if (retflag) result = true;
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Unbind loggers from the current group assigned
        /// </summary>
        /// <param name="loggers">List of logger's data logger ids to be unbinded from current group</param>
        /// <returns>True if operation successful. False otherwise</returns>
        public bool UnbindLoggersFromGroup(List<int> loggers)
        {
            bool result = false;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    bool retflag = true;
                    Open(conn);
                    // GroupID 0 is the "no group" value that GetGroupID(int) reports for an
                    // unbound logger.
                    string query = "update DataLoggerTable set GroupID=0 where DataLoggerID=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    // This has the same partial-update behaviour as BindLoggersToGroup: bad or
                    // missing IDs make the result false, but the other loggers are still unbound.
                    foreach (int eachLogger in loggers)
                        if (eachLogger > 0)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = eachLogger;
                            if (cmd.ExecuteNonQuery() != 1) retflag = false;
                        }
                        else retflag = false;
                    if (retflag) result = true;
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Get the group ID assigned for the arguement logger id
        /// If the logger is not binded/assigned a group id 0 is returned to indicate no group id was assigned to the logger
        /// </summary>
        /// <param name="loggerID">Logger's Data Logger ID assigned</param>
        /// <returns>Unique Group ID assigned to the logger if any, 0 otherwise</returns>
        public int GetGroupID(int loggerID)
        {
            // A 0 result covers an unknown logger, an unbound logger and a failed query alike.
            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    OleDbCommand cmd = new OleDbCommand("select GroupID from DataLoggerTable where DataLoggerID=?", conn);
                    cmd.Parameters.Add("@DataLoggerID", OleDbType.Integer).Value = loggerID;
                    OleDbDataReader dr = cmd.ExecuteReader();
                    // DataLoggerTable.GroupID is read as Int16, while GroupTable.GroupID is read
                    // as Int32 elsewhere. GetInt16 throws if the column is not 16-bit.
                    if (dr.Read()) result = dr.GetInt16(0);
                    dr.Close();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Get the GroupID from the database for the specified group in the specified job.
        /// </summary>
        /// <param name="jobid">Job ID in which the group was contained</param>
        /// <param name="groupName">Group which was saved by the user for the job</param>
        /// <returns>Integer of the Group ID. 0 if no record was found, -1 if more than one record was found</returns>
        public int GetGroupID(int jobid, string groupName)
        {
            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                OleDbDataReader dr = null;
                try
                {
                    Open(conn);
                    // DISTINCT applies only to GroupID, so several rows mean several groups share
                    // this name within the job.
                    string query = "SELECT distinct GroupID FROM GroupTable WHERE JobID=? AND GroupName=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                    cmd.Parameters.Add("@GroupName", OleDbType.Char).Value = groupName;
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // The first row sets the ID and any later row turns it into -1. Example:
                        // rows 12 and 15 give 12, then -1.
                        if (result != 0) result = -1;
                        else result = dr.GetInt32(0);
                    }
                    dr.Close();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Insert a group, and get the identifying group ID created by the server
        /// </summary>
        /// <param name="jobid">Job id to which this group is associated</param>
        /// <param name="groupName">Group Name in which the loggers of the group is identified</param>
        /// <param name="loc">Location description of the group</param>
        /// <param name="area">Area type corresponding to the group</param>
        /// <param name="delay">Delay of the group</param>
        /// <param name="eWatts">Wattage of existing light fixtures per sensor</param>
        /// <param name="rWatts">Wattage of Retrofitted (lamp or ballast) light fixtures per sensor</param>
        /// <returns>Unique ID created for the group</returns>
        public int InsertGroup(int jobid, string groupName, string loc, int area, int delay, int eWatts, int rWatts, DateTime installDate, DateTime removalDate)
        {
            // 0 is returned when the insert or the ID lookup fails.
            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                OleDbDataReader dr = null;
                try
                {
                    Open(conn);
                    // Parameters are positional, so their Add order must follow the column list
                    // exactly.
                    OleDbCommand cmd1 = new OleDbCommand("insert into GroupTable(JobID, GroupName, Location, AreaTypeID, Delay, ExistingWattage, RetrofitWattage, InstallDate, RemovalDate) values(?,?,?,?,?,?,?,?,?)", conn);
                    cmd1.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                    cmd1.Parameters.Add("@GroupName", OleDbType.Char).Value = groupName;
                    cmd1.Parameters.Add("@Location", OleDbType.Char).Value = loc;
                    cmd1.Parameters.Add("@AreaTypeID", OleDbType.Integer).Value = area;
                    cmd1.Parameters.Add("@Delay", OleDbType.Integer).Value = delay;
                    cmd1.Parameters.Add("@ExistingWattage", OleDbType.Integer).Value = eWatts;
                    cmd1.Parameters.Add("@RetrofitWattage", OleDbType.Integer).Value = rWatts;
                    // DBDate carries only the date part, so the time of day in installDate and
                    // removalDate is not stored.
                    cmd1.Parameters.Add("@InstallDate", OleDbType.DBDate).Value = installDate;
                    cmd1.Parameters.Add("@RemovalDate", OleDbType.DBDate).Value = removalDate;
                    cmd1.ExecuteNonQuery();
                    // The new ID is found again by JobID and GroupName. If the job already had a
                    // group with this name, TOP 1 without ORDER BY does not fix which of them is
                    // returned.
                    string query = "SELECT TOP 1 GroupID FROM GroupTable WHERE JobID=? AND GroupName=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                    cmd.Parameters.Add("@GroupName", OleDbType.Char).Value = groupName;
                    dr = cmd.ExecuteReader();
                    // get exactly 1 record
                    if (dr.Read()) result = dr.GetInt32(0);
                    dr.Close();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Update the group information. This method does not update the loggers assigned with the group
        /// </summary>
        /// <param name="groupId">The unique group ID which was given by the database to represent a group</param>
        /// <param name="loc">Location description of the group</param>
        /// <param name="area">Area type corresponding to the group</param>
        /// <param name="delay">Delay of the group</param>
        /// <param name="eWatts">Wattage of existing light fixtures per sensor</param>
        /// <param name="rWatts">Wattage of Retrofitted (lamp or ballast) light fixtures per sensor</param>
        /// <returns>True if the update was successfull, false otherwise</returns>
        public bool UpdateGroupInformation(int groupId, string loc, int area, int delay, int eWatts, int rWatts, DateTime installDate, DateTime removalDate)
        {
            bool result = false;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // JobID and GroupName are never changed by this update.
                    string query = "update GroupTable set Location=?, AreaTypeID=?, Delay=?, ExistingWattage=?, RetrofitWattage=?, InstallDate=?, RemovalDate=? where GroupID=?";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@Location", OleDbType.Char).Value = loc;
                    cmd.Parameters.Add("@AreaTypeID", OleDbType.Integer).Value = area;
                    cmd.Parameters.Add("@Delay", OleDbType.Integer).Value = delay;
                    cmd.Parameters.Add("@ExistingWattage", OleDbType.Integer).Value = eWatts;
                    cmd.Parameters.Add("@RetrofitWattage", OleDbType.Integer).Value = rWatts;
                    cmd.Parameters.Add("@InstallDate", OleDbType.DBDate).Value = installDate;
                    cmd.Parameters.Add("@RemovalDate", OleDbType.DBDate).Value = removalDate;
                    // GroupID is added last because its '?' is the last one in the SQL.
                    cmd.Parameters.Add("@GroupID", OleDbType.Integer).Value = groupId;
                    // A GroupID that matches no row gives false, not an exception.
                    if (cmd.ExecuteNonQuery() == 1) result = true;
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }

        /// <summary>
        /// Assign the sensor group id on the server side specified for the group
        /// </summary>
        /// <param name="groupId">Group ID to which the sgId should be assigned. pass 0 to assign none</param>
        /// <param name="sgId">Server Group ID</param>
        /// <returns>True if the assignment was successfull</returns>
        public bool UpdateServer(int groupId, int sgId)
        {
            bool result = false;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string query = "UPDATE GroupTable SET ServerId = ? WHERE GroupID=?;";
                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@ServerId", OleDbType.Integer).Value = sgId;
                    cmd.Parameters.Add("@GroupID", OleDbType.Integer).Value = groupId;
                    // The result is false when no group has this GroupID.
                    if (cmd.ExecuteNonQuery() == 1) result = true;
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(conn);
                }
            }
            return result;
        }
    }
}
