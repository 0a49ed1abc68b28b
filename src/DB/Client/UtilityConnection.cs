/*
 * Reads and writes utility companies, their rate schemes, each scheme's default rates and the
 * rates attached to jobs, in an OleDb database queried with positional ? markers. Each public
 * method opens its own connection from the inherited dbConnectionString, runs one or two
 * parameterized commands, maps the reader rows into ints, dictionaries, UtilityScheme or RateData
 * objects, and closes the connection in a finally block. An exception goes to the inherited
 * ErrorHandler, and if that returns, the method returns whatever value it had built so far. Insert
 * methods learn the new key by querying again for the highest ID that matches the values just
 * inserted. The class keeps no state between calls apart from the PromptUser handlers.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;
using DL6.DBObj;

namespace DB.Client
{
    /// <summary>
    /// Depends on the base class for dbConnectionString, Open, Close and ErrorHandler. Apart from
    /// the prompt handlers it holds no fields, so one instance can run any of these queries in any
    /// order.
    /// </summary>
    public class UtilityConnection : UserDB
    {
        /// <summary>
        /// Has the same shape as the MessageBox.Show overload that takes text, caption and buttons
        /// and returns a DialogResult, so that overload can be attached as a handler.
        /// </summary>
        public delegate DialogResult PromptUserDelegate(String text, String caption, MessageBoxButtons buttons);
        /// <summary>
        /// Combined invocation list behind PromptUser. It is null until the first handler is added
        /// and becomes null again once the last one is removed.
        /// </summary>
        private PromptUserDelegate promptUserHandlers;
        /// <summary>
        /// Handlers are stored in promptUserHandlers through these explicit accessors rather than
        /// a field-like event.
        /// </summary>
        public event PromptUserDelegate PromptUser
        {
            add
            {
                // Delegate combination appends the handler, so adding the same handler twice makes
                // it run twice per invocation.
                promptUserHandlers += value;
            }
            remove
            {
                // Removes the last occurrence of value from the list. Removing a handler that is
                // not attached leaves the list unchanged.
                promptUserHandlers -= value;
            }
        }

        public UtilityConnection()
        {
        }

        /*
         * public UtilityScheme GetUtilitySchemeForJob
         * Returns a utility scheme instance of all the useful data a Job interfaced with a utility.
         * jobid: the volatile jobid used throughout the job.
         */
        public UtilityScheme GetUtilitySchemeForJob(int jobid)
        {
            // The method returns this instance even when no row matches or the query fails, so
            // callers get a default-filled UtilityScheme and never null.
            UtilityScheme util = new UtilityScheme();
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // The scheme is joined to the job's rate rows on SchemeID and to Utility on
                    // UtilityId. A job with several JobRatesTable rows yields one result row per
                    // rate.
                    string strSQL = "SELECT ust.SchemeID, ust.UtilityId, ust.ScheduleName, ust.StandardRate, u.CompanyName, u.Standard " +
                        "FROM (UtilitySchemeTable AS ust INNER JOIN JobRatesTable AS ur ON ust.SchemeID = ur.SchemeID) INNER JOIN Utility AS u ON ust.UtilityId = u.ID " +
                        " where ur.JobID=?";

                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    // OleDb binds ? markers by position, so the parameter name here is only a
                    // label.
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                    OleDbDataReader electricityReader = cmd.ExecuteReader();

                    // Only the first row is used. The query has no ORDER BY, so if a job's rates
                    // point at different schemes, which scheme comes back depends on the row order
                    // the database returns.
                    if (electricityReader.Read())
                    {
                        // The indexes follow the SELECT list: 0 SchemeID, 1 UtilityId, 2
                        // ScheduleName, 3 StandardRate, 4 CompanyName, 5 Standard. The typed
                        // getters do no conversion, so a null or differently typed column throws
                        // and the exception goes to ErrorHandler.
                        util.SchemeID = electricityReader.GetInt32(0);
                        util.CompanyID = electricityReader.GetInt32(1);
                        util.CompanyName = electricityReader.GetString(4);
                        util.ScheduleName = electricityReader.GetString(2);
                        util.StandardRate = electricityReader.GetBoolean(3);
                        util.standardCompany = electricityReader.GetBoolean(5);
                    }
                    electricityReader.Close();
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
            return util;
        }

        /*
         * public Dictionary GetUtilityCompanyNames
         * Returns the ids and names of the utility companies, filtered by the standard flag
         */
        public Dictionary<int, string> GetUtilityCompanyNames(bool standard)
        {
            // Keys are Utility.ID values. Add throws on a repeated key, which would leave only the
            // entries read before it.
            Dictionary<int, string> di = new Dictionary<int, string>();

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // The bracketed [st] acts as the query's single parameter and is filled by the
                    // one parameter added below. OleDb binds by position, so the name @st need not
                    // match it.
                    string strSQL = "SELECT ID, CompanyName FROM Utility WHERE Standard=[st] ORDER BY CompanyName";

                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    cmd.Parameters.Add("@st", OleDbType.Boolean).Value = standard;
                    OleDbDataReader utilityReader = cmd.ExecuteReader();

                    // Rows arrive sorted by CompanyName, but the result is a Dictionary, and its
                    // enumeration order is not part of its contract.
                    while (utilityReader.Read())
                        di.Add(utilityReader.GetInt32(0), utilityReader.GetString(1));

                    utilityReader.Close();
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
            return di;
        }

        /// <summary>
        /// Inserts a company with only CompanyName set and returns its new ID, or 0 if the insert
        /// or the lookup fails.
        /// </summary>
        public int CreateUtility(string utility)
        {
            int utilityId = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    String strSQL = "insert into Utility(CompanyName) VALUES (?)";
                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    // The company name is sent as character data.
                    cmd.Parameters.Add("@CompanyName", OleDbType.Char).Value = utility;
                    cmd.ExecuteNonQuery();
                    // The new row is taken to be the highest ID carrying this name. For example,
                    // if ID 7 already holds "X" and the new row gets 12, the DESC order makes TOP
                    // 1 return 12.
                    string query = "SELECT TOP 1 ID FROM Utility WHERE CompanyName=? ORDER BY ID DESC;";

                    OleDbCommand cmd2 = new OleDbCommand(query, conn);
                    cmd2.Parameters.Add("@CompanyName", OleDbType.Char).Value = utility;
                    OleDbDataReader thisReader = cmd2.ExecuteReader();

                    if (thisReader.Read())
                        utilityId = thisReader.GetInt32(0);

                    thisReader.Close();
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
            return utilityId;
        }

        /*
         * function int GetUtilityId(..)
         * Returns the Utility company Id for the given string s
         */
        public int GetUtilityId(String s)
        {
            // 0 means both "no such name" and "the query failed", so callers cannot tell the two
            // apart.
            int result = 0;
            OleDbConnection conn = new OleDbConnection(dbConnectionString);
            try
            {
                Open(conn);
                // The match on CompanyName is exact. If several rows share the name, the first row
                // read wins, and no order is set.
                string query = "SELECT u.ID FROM Utility AS u WHERE u.CompanyName=?;";

                OleDbCommand cmd = new OleDbCommand(query, conn);
                cmd.Parameters.Add("@CompanyName", OleDbType.Char).Value = s;
                OleDbDataReader thisReader = cmd.ExecuteReader();

                if (thisReader.Read())
                    result = thisReader.GetInt32(0);

                thisReader.Close();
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

        /*
         * function int GetSchemaId(..)
         * Returns the schema id for the given string s and int u.
         * u is actually the index for the Utility Company id not the company code per-say.
         */
        public int GetSchemaId(String s, int u)
        {
            // Returns the SchemeID of the schedule with this name under utility row u, or 0 if
            // there is none or the query fails.
            int result = 0;
            OleDbConnection conn = new OleDbConnection(dbConnectionString);
            try
            {
                Open(conn);
                string query = "SELECT S.SchemeID FROM UtilitySchemeTable AS S WHERE S.UtilityId=? AND S.ScheduleName=?;";

                // Parameters are added in the same order as the ? markers, UtilityId first.
                // Swapping the two Add calls would bind the schedule name to UtilityId.
                OleDbCommand cmd = new OleDbCommand(query, conn);
                cmd.Parameters.Add("@UtilityId", OleDbType.Char).Value = u;
                cmd.Parameters.Add("@ScheduleName", OleDbType.Char).Value = s;
                OleDbDataReader thisReader = cmd.ExecuteReader();

                if (thisReader.Read())
                    result = thisReader.GetInt32(0);

                thisReader.Close();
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

        /*
         * function GetUtilityScheduleNames
         * given company id, gets the schedule names
         */
        public Dictionary<int, String> GetUtilityScheduleNames(int companyId, bool standardRate)
        {
            // Maps SchemeID to ScheduleName for one company, keeping only the schemes whose
            // StandardRate equals the flag passed in.
            Dictionary<int, String> list = new Dictionary<int, string>();

            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    string query = "select SchemeID, ScheduleName from UtilitySchemeTable where UtilityId=? and StandardRate=? ORDER BY ScheduleName";

                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    cmd.Parameters.Add("@UtilityId", OleDbType.Numeric).Value = companyId;
                    cmd.Parameters.Add("@StandardRate", OleDbType.Boolean).Value = standardRate;
                    // The using block disposes the reader even when Read or Add throws partway
                    // through the rows.
                    using (OleDbDataReader thisReader = cmd.ExecuteReader())
                    {
                        // The SELECT orders rows by ScheduleName, and a repeated SchemeID would
                        // make Add throw into the catch.
                        while (thisReader.Read())
                            list.Add(thisReader.GetInt32(0), thisReader.GetString(1));
                        thisReader.Close();
                    }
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
            return list;
        }

        /*
         * function GetJobUtilityRateData
         * Given a jobid, will return a rateData instance of Utility Rates assigned to the given job
         */
        public List<RateData> GetJobUtilityRateData(int jobid)
        {
            // Builds one RateData per JobRatesTable row of the job. The inner join drops any row
            // whose RateTypeID has no entry in RateTypeTable.
            List<RateData> di = new List<RateData>();
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // The SELECT list fixes the indexes used below: 0 RateID, 1 RateTypeID, 2 and
                    // 3 the two rates, 4 to 10 Sunday to Saturday, and 11 the rate type name.
                    String strSQL = "SELECT R.RateID, R.RateTypeID, R.ConsumptionRate, R.DemandRate, R.Sunday, R.Monday, R.Tuesday, R.Wednesday, R.Thursday, R.Friday, R.Saturday, T.RateType " +
                                    "FROM RateTypeTable AS T INNER JOIN JobRatesTable AS R ON T.RateTypeID = R.RateTypeID WHERE R.JobID=?";

                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobid;
                    using (OleDbDataReader utilityReader = cmd.ExecuteReader())
                    {
                        while (utilityReader.Read())
                        {
                            RateData rd = new RateData();
                            rd.RateID = utilityReader.GetInt32(0);			
                            // GetInt16 needs RateTypeID to be stored as a 16-bit integer, because
                            // the reader does not widen or convert the value.
                            rd.RateType = utilityReader.GetInt16(1);			
                            rd.ConsumptionRate = utilityReader.GetFloat(2);
                            rd.DemandRate = utilityReader.GetFloat(3);
                            // Day columns hold text that is parsed by GetDateTime. A null column
                            // leaves the RateData default in place, while text that cannot be
                            // parsed becomes DateTime.MinValue.
                            if (!utilityReader.IsDBNull(4)) rd.Sunday = GetDateTime(utilityReader.GetString(4));
                            if (!utilityReader.IsDBNull(5)) rd.Monday = GetDateTime(utilityReader.GetString(5));
                            if (!utilityReader.IsDBNull(6)) rd.Tuesday = GetDateTime(utilityReader.GetString(6));
                            if (!utilityReader.IsDBNull(7)) rd.Wednesday = GetDateTime(utilityReader.GetString(7));
                            if (!utilityReader.IsDBNull(8)) rd.Thursday = GetDateTime(utilityReader.GetString(8));
                            if (!utilityReader.IsDBNull(9)) rd.Friday = GetDateTime(utilityReader.GetString(9));
                            if (!utilityReader.IsDBNull(10)) rd.Saturday = GetDateTime(utilityReader.GetString(10));
                            // RateString holds the type's name from RateTypeTable, next to the
                            // numeric RateType.
                            if(!utilityReader.IsDBNull(11)) rd.RateString = utilityReader.GetString(11);
                            di.Add(rd);
                        }
                        utilityReader.Close();
                    }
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
            return di;
        }

        /*
         * function List<RateData> GetDefaultUtilityRateData(int schemeId)
         * returns a list of RateData instances of standard data for a given utility rate scheme id.
         */
        public List<RateData> GetDefaultUtilityRateData(int schemeId)
        {
            // Same mapping as GetJobUtilityRateData, but it reads a scheme's default rates from
            // UtilityRatesTable, sorted by rate type. RateString is not set here.
            List<RateData> di = new List<RateData>();
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // Here RateID is last in the SELECT list, at index 10, and every other column
                    // sits one place lower than in the job query.
                    String strSQL = "select RateTypeID, ConsumptionRate, DemandRate, Sunday, Monday, Tuesday, Wednesday, Thursday, "+
                        "Friday, Saturday, RateID FROM UtilityRatesTable WHERE SchemeID=? ORDER BY RateTypeID ASC";

                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    // The integer scheme id is sent as character data.
                    cmd.Parameters.Add("@SchemeID", OleDbType.Char).Value = schemeId;
                    using (OleDbDataReader utilityReader = cmd.ExecuteReader())
                    {
                        while (utilityReader.Read())
                        {
                            RateData rd = new RateData();
                            // Index 10 is RateID here, unlike the job query, which puts it at
                            // index 0.
                            rd.RateID = utilityReader.GetInt32(10);				
                            rd.RateType = utilityReader.GetInt16(0);
                            rd.ConsumptionRate = utilityReader.GetFloat(1);
                            rd.DemandRate = utilityReader.GetFloat(2);
                            if (!utilityReader.IsDBNull(3)) rd.Sunday = GetDateTime(utilityReader.GetString(3));
                            if (!utilityReader.IsDBNull(4)) rd.Monday = GetDateTime(utilityReader.GetString(4));
                            if (!utilityReader.IsDBNull(5)) rd.Tuesday = GetDateTime(utilityReader.GetString(5));
                            if (!utilityReader.IsDBNull(6)) rd.Wednesday = GetDateTime(utilityReader.GetString(6));
                            if (!utilityReader.IsDBNull(7)) rd.Thursday = GetDateTime(utilityReader.GetString(7));
                            if (!utilityReader.IsDBNull(8)) rd.Friday = GetDateTime(utilityReader.GetString(8));
                            if (!utilityReader.IsDBNull(9)) rd.Saturday = GetDateTime(utilityReader.GetString(9));
                            di.Add(rd);
                        }
                        utilityReader.Close();
                    }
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
            return di;
        }

        /*
         * function DateTime GetDateTime(string)
         * Returns a date time value for the given string
         */
        private DateTime GetDateTime(String str_time)
        {
            // TryParse sets time to DateTime.MinValue when parsing fails, and its bool result is
            // ignored, so null or unparsable text yields MinValue. Time-only text such as "08:30"
            // parses as today's date at 08:30, using the current culture.
            DateTime time = DateTime.MinValue;
            DateTime.TryParse(str_time,out time);
            return time;
        }

        /*
         * function int CreateUtilityScheme
         * inserts a new utility scheme and returns its id
         */
        public int CreateUtilityScheme(int uId, String scheduleName)
        {
            // The two-argument form always creates a scheme with StandardRate set to false.
            return CreateUtilityScheme(uId, scheduleName, false);
        }

        /// <summary>
        /// Inserts a scheme row and returns its new SchemeID, or 0 if the insert or the lookup
        /// fails.
        /// </summary>
        public int CreateUtilityScheme(int uId, String scheduleName, bool standard)
        {
            int schemeId = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    String strSQL = "insert into UtilitySchemeTable(UtilityId, ScheduleName, StandardRate) VALUES (?, ?, ?)";

                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    // Parameters are added in the same order as the three ? markers in the INSERT.
                    cmd.Parameters.Add("@UtilityId", OleDbType.Char).Value = uId;
                    cmd.Parameters.Add("@ScheduleName", OleDbType.Char).Value = scheduleName;
                    cmd.Parameters.Add("@StandardRate", OleDbType.Boolean).Value = standard;
                    cmd.ExecuteNonQuery();

                    // The new SchemeID is the highest one matching all three inserted values. An
                    // older scheme with the same company, name and flag therefore does not hide
                    // the new row.
                    strSQL = "SELECT TOP 1 SchemeID FROM UtilitySchemeTable WHERE UtilityId=? AND ScheduleName=? AND StandardRate=? ORDER BY SchemeID DESC;";

                    OleDbCommand cmd2 = new OleDbCommand(strSQL, conn);
                    cmd2.Parameters.Add("@UtilityId", OleDbType.Char).Value = uId;
                    cmd2.Parameters.Add("@ScheduleName", OleDbType.Char).Value = scheduleName;
                    cmd2.Parameters.Add("@StandardRate", OleDbType.Boolean).Value = standard;
                    OleDbDataReader thisReader = cmd2.ExecuteReader();

                    if (thisReader.Read())
                        schemeId = thisReader.GetInt32(0);

                    thisReader.Close();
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
            return schemeId;
        }

        /*
         * function int UpdateCustomRate
         * update in database the selected utility custom rates
         * 
         */
        public int UpdateCustomRate(int rateID, float cRate, float dRate, string sun, string mon, string tue, string wed, string thu, string fri, string sat)
        {
            // The update's row count is not read, and this value is returned unchanged.
            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // Rewrites both rates and all seven day strings of one default rate row,
                    // leaving SchemeID and RateTypeID as they are. RateID's marker comes last in
                    // the SQL, so its parameter must be added last.
                    string strSQL = "UPDATE UtilityRatesTable SET ConsumptionRate=?, DemandRate=?, Sunday=?, Monday=?, Tuesday=?, Wednesday=?, Thursday=?, Friday=?, Saturday=? WHERE RateID=?";
                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@ConsumptionRate", OleDbType.Single).Value = cRate;
                    cmd.Parameters.Add("@DemandRate", OleDbType.Single).Value = dRate;
                    // Day values are stored as the strings given. They are only turned into
                    // DateTime when read back through GetDateTime.
                    cmd.Parameters.Add("@Sunday", OleDbType.Char).Value = sun;
                    cmd.Parameters.Add("@Monday", OleDbType.Char).Value = mon;
                    cmd.Parameters.Add("@Tuesday", OleDbType.Char).Value = tue;
                    cmd.Parameters.Add("@Wednesday", OleDbType.Char).Value = wed;
                    cmd.Parameters.Add("@Thursday", OleDbType.Char).Value = thu;
                    cmd.Parameters.Add("@Friday", OleDbType.Char).Value = fri;
                    cmd.Parameters.Add("@Saturday", OleDbType.Char).Value = sat;
                    cmd.Parameters.Add("@RateID", OleDbType.Integer).Value = rateID;
                    // An unknown rateID updates no rows and raises no error.
                    cmd.ExecuteNonQuery();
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

        /*
         * function int InsertCustomRate
         * insert into database a new utility custom rate and return its id
         * 
         */
        public int InsertCustomRate(int schemeID, int rateType, float cRate, float dRate, string sun, string mon, string tue, string wed, string thu, string fri, string sat)
        {
            // Adds a default rate row to a scheme and returns its RateID, or 0 if the insert or
            // the lookup fails.
            int rate = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // The eleven markers are bound in the order of the Add calls, which must
                    // follow the column list: SchemeID, RateTypeID, the two rates, then Sunday to
                    // Saturday.
                    string strSQL = "insert into UtilityRatesTable (SchemeID, RateTypeID, ConsumptionRate, DemandRate, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday) VALUES(?,?,?,?, ?,?,?, ?,?,?,?)";
                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@SchemeID", OleDbType.Integer).Value = schemeID;
                    cmd.Parameters.Add("@RateTypeID", OleDbType.Integer).Value = rateType;
                    cmd.Parameters.Add("@ConsumptionRate", OleDbType.Single).Value = cRate;
                    cmd.Parameters.Add("@DemandRate", OleDbType.Single).Value = dRate;
                    cmd.Parameters.Add("@Sunday", OleDbType.Char).Value = sun;
                    cmd.Parameters.Add("@Monday", OleDbType.Char).Value = mon;
                    cmd.Parameters.Add("@Tuesday", OleDbType.Char).Value = tue;
                    cmd.Parameters.Add("@Wednesday", OleDbType.Char).Value = wed;
                    cmd.Parameters.Add("@Thursday", OleDbType.Char).Value = thu;
                    cmd.Parameters.Add("@Friday", OleDbType.Char).Value = fri;
                    cmd.Parameters.Add("@Saturday", OleDbType.Char).Value = sat;

                    cmd.ExecuteNonQuery();
                    // The new RateID is looked up by scheme and rate type, newest first.
                    string query = "SELECT TOP 1 RateID FROM UtilityRatesTable WHERE SchemeID=? AND RateTypeID=? ORDER BY RateID DESC;";

                    // For example, with rows of the same scheme and type at RateIDs 40 and 55, the
                    // DESC order makes TOP 1 return 55.
                    OleDbCommand cmd2 = new OleDbCommand(query, conn);
                    cmd2.Parameters.Add("@SchemeID", OleDbType.Char).Value = schemeID;
                    cmd2.Parameters.Add("@RateTypeID", OleDbType.Char).Value = rateType;
                    OleDbDataReader thisReader = cmd2.ExecuteReader();

                    if (thisReader.Read())
                        rate = thisReader.GetInt32(0);

                    thisReader.Close();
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
            return rate;
        }

        /*
         * function void RemoveCustomRate
         * removes a custom rate row from the DB
         */
        public void RemoveCustomRate(int r)
        {
            // Deletes by RateID. An ID that matches no row deletes nothing and does not throw.
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    OleDbCommand cmd = new OleDbCommand("DELETE FROM UtilityRatesTable WHERE RateID=?", conn);
                    cmd.Parameters.Add("@RateID", OleDbType.Integer).Value = r;
                    cmd.ExecuteNonQuery();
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
        }

        /*
         * function UpdateJobRate
         * Updates the job rates for the given rate id
         */
        public int UpdateJobRate(int rateID, float cRate, float dRate, string sun, string mon, string tue, string wed, string thu, string fri, string sat)
        {
            // Does the same as UpdateCustomRate, but on a job's own rate row in JobRatesTable
            // instead of a scheme default, so scheme defaults are left untouched.
            int result = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // RateID's marker is last in the SQL, so its parameter is added after the nine
                    // values.
                    string strSQL = "UPDATE JobRatesTable SET ConsumptionRate=?, DemandRate=?, Sunday=?, Monday=?, Tuesday=?, Wednesday=?, Thursday=?, Friday=?, Saturday=? WHERE RateID=?";
                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@ConsumptionRate", OleDbType.Single).Value = cRate;
                    cmd.Parameters.Add("@DemandRate", OleDbType.Single).Value = dRate;
                    cmd.Parameters.Add("@Sunday", OleDbType.Char).Value = sun;
                    cmd.Parameters.Add("@Monday", OleDbType.Char).Value = mon;
                    cmd.Parameters.Add("@Tuesday", OleDbType.Char).Value = tue;
                    cmd.Parameters.Add("@Wednesday", OleDbType.Char).Value = wed;
                    cmd.Parameters.Add("@Thursday", OleDbType.Char).Value = thu;
                    cmd.Parameters.Add("@Friday", OleDbType.Char).Value = fri;
                    cmd.Parameters.Add("@Saturday", OleDbType.Char).Value = sat;
                    cmd.Parameters.Add("@RateID", OleDbType.Integer).Value = rateID;
                    cmd.ExecuteNonQuery();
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

        /*
         * function InsertJobRate
         * Inserts a new Job rate into the job rates table with the given data
         */
        public int InsertJobRate(
            int jobID, int schemeID, string rateType, float cRate, float dRate, 
            string sun, string mon, string tue, string wed, string thu, string fri, string sat)
        {
            // Turns the rate type name into its RateTypeID, then hands off to the integer
            // overload. The name lookup uses its own connection, which is closed before the insert
            // opens another.
            int rateTypeId = 0;
            OleDbConnection conn = new OleDbConnection(dbConnectionString);
            try
            {
				Open(conn);
				// The match on RateType is exact. If several types share the name, the first row
				// read is used.
				string query = "SELECT T.RateTypeID FROM RateTypeTable AS T WHERE T.RateType=?;";

				OleDbCommand cmd = new OleDbCommand(query, conn);
				cmd.Parameters.Add("@RateType", OleDbType.Char).Value = rateType;
				OleDbDataReader ratesReader = cmd.ExecuteReader();
				if (ratesReader.Read())
					rateTypeId = ratesReader.GetInt16(0);
				ratesReader.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                Close(conn);
            }
			// 0 means the name was not found or the lookup failed. In that case nothing is
			// inserted and 0 is returned.
			if (rateTypeId == 0)
				return 0;
			return InsertJobRate(jobID, schemeID, rateTypeId, cRate, dRate, sun, mon, tue, wed, thu, fri, sat);
        }

        public int InsertJobRate(
            int jobID, int schemeID, int rateType, float cRate, float dRate, 
            string sun, string mon, string tue, string wed, string thu, string fri, string sat)
        {
            // Inserts a full rate row for a job under a scheme and returns its new RateID, or 0 if
            // the insert or the lookup fails.
            int rate = 0;
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    // The twelve markers are bound in the order of the Add calls below: JobID,
                    // SchemeID, RateTypeID, the two rates, then Sunday to Saturday.
                    String strSQL = "insert into JobRatesTable(JobID, SchemeID, RateTypeID, ConsumptionRate, DemandRate, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday) " +
                                    "VALUES(?,?,?,?,?,?,?,?,?,?,?,?)";
                    OleDbCommand cmd = new OleDbCommand(strSQL, conn);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@JobID", OleDbType.Integer).Value = jobID;
                    cmd.Parameters.Add("@SchemeID", OleDbType.Integer).Value = schemeID;
                    cmd.Parameters.Add("@RateTypeID", OleDbType.Integer).Value = rateType;
                    cmd.Parameters.Add("@ConsumptionRate", OleDbType.Single).Value = cRate;
                    cmd.Parameters.Add("@DemandRate", OleDbType.Single).Value = dRate;
                    cmd.Parameters.Add("@Sunday", OleDbType.Char).Value = sun;
                    cmd.Parameters.Add("@Monday", OleDbType.Char).Value = mon;
                    cmd.Parameters.Add("@Tuesday", OleDbType.Char).Value = tue;
                    cmd.Parameters.Add("@Wednesday", OleDbType.Char).Value = wed;
                    cmd.Parameters.Add("@Thursday", OleDbType.Char).Value = thu;
                    cmd.Parameters.Add("@Friday", OleDbType.Char).Value = fri;
                    cmd.Parameters.Add("@Saturday", OleDbType.Char).Value = sat;
                    cmd.ExecuteNonQuery();

                    // The new RateID is taken as the highest one for this job, scheme and type. A
                    // job holding earlier rows of the same type still gets the row just inserted,
                    // since the DESC order puts the highest first.
                    OleDbCommand cmd0 = new OleDbCommand("select TOP 1 RateID from JobRatesTable where JobID=? and SchemeID=? AND RateTypeID=? ORDER BY RateID DESC", conn);
                    cmd0.Parameters.Add("@JobID", OleDbType.Numeric).Value = jobID;
                    cmd0.Parameters.Add("@SchemeID", OleDbType.Numeric).Value = schemeID;
                    cmd0.Parameters.Add("@RateTypeID", OleDbType.Numeric).Value = rateType;
                    OleDbDataReader thisreader = cmd0.ExecuteReader();
                    if (thisreader.Read())
                        rate = thisreader.GetInt32(0);
                    thisreader.Close();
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
            return rate;
        }

        /*
         * function void RemoveJobUtilityRate
         * removes a job rate row from the DB
         */
        public void RemoveJobUtilityRate(int r)
        {
            // Removes one job rate by RateID and leaves the scheme defaults in UtilityRatesTable
            // untouched. An unknown ID deletes nothing.
            using (OleDbConnection conn = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(conn);
                    OleDbCommand cmd = new OleDbCommand("DELETE FROM JobRatesTable WHERE RateID=?", conn);
                    cmd.Parameters.Add("@RateID", OleDbType.Integer).Value = r;
                    cmd.ExecuteNonQuery();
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
        }

    }
}
