/*
 * Reads and edits the building type, building size and area type lookup tables through OleDb,
 * using the connection handling inherited from UserDB. Every method builds its own connection from
 * dbConnectionString, calls Open, runs one or two commands and calls Close in a finally block, so
 * no connection is shared between calls. Exceptions are passed to ErrorHandler rather than handled
 * here; if it returns, each method returns whatever default or partial result it held when the
 * failure happened. GetAreaTypeID calls the private CreateAreaType and then calls itself once
 * more, and the two delete methods run a reference check before deleting.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using DL6.DBObj;
using System.Collections.ObjectModel;

namespace DB.Client
{
    public class ObjectDB : UserDB
    {
        public delegate string PromptAreaTypeDelegate();
        public event PromptUserDelegate PromptAreaType;

        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectDB()
        {
        }

        /// <summary>
        /// Get a list of building types from the database
        /// </summary>
        /// <returns>Collection of building type objects</returns>

        public List<BuildingType> GetBuildingTypes()
        {
            // Returned even when the query fails, so callers get an empty or partly filled list
            // rather than null when ErrorHandler returns.
            List<BuildingType> bTypeList = new List<BuildingType>();

            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);

                    // ORDER BY BuildingType sorts the list by name; the column order in this
                    // SELECT fixes the ordinals 0 to 3 read below.
                    String sql = "Select BuildingTypeID, BuildingType, Code, Fixed from BuildingTypeTable ORDER BY BuildingType";
                    OleDbCommand cmd = new OleDbCommand(sql, dbConnection);

                    OleDbDataReader data = cmd.ExecuteReader();

                    while (data.Read())
                    {
                        BuildingType bType = new BuildingType();

                        // ID, Name and code keep their BuildingType defaults when the column is
                        // DBNull.
                        if (!data.IsDBNull(0))
                            bType.ID = data.GetInt32(0);

                        if (!data.IsDBNull(1))
                            bType.Name = data.GetString(1);

                        if (!data.IsDBNull(2))
                            bType.code = data.GetString(2);

                        // Fixed has no DBNull test, so the column must hold a value; a null throws
                        // out of the loop into the catch, and the rows read so far stay in the
                        // list.
                        bType.Fixed = data.GetBoolean(3);
                        bTypeList.Add(bType);
                    }  // end while

                    data.Close();

                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }

                finally
                {
                    Close(dbConnection);
                }
            }
            return bTypeList;
        }  // end Building Type list

        /// <summary>
        /// Creates a building type in the database
        /// </summary>
        /// <param name="type">Building type name</param>
        /// <param name="code">Building type code</param>
        public void CreateBuildingType(String type, String code)
        {
            OleDbConnection dbConnection = new OleDbConnection(dbConnectionString);

            try
            {
                Open(dbConnection);
                // OleDb binds parameters by position, not by name, so the two Add calls must stay
                // in the same order as [t] and [c]. The bracketed names are not columns of the
                // table and act only as placeholders.
                OleDbCommand cmd = new OleDbCommand("insert into BuildingTypeTable(BuildingType, Code) VALUES([t], [c])", dbConnection);  // Adding building to table

                cmd.Parameters.Add("@t", OleDbType.Char).Value = type;
                cmd.Parameters.Add("@c", OleDbType.Char).Value = code;
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ErrorHandler(e);
            }

            finally
            {
                Close(dbConnection);
            }
        } // end CreateBuildingType

        /// <summary>
        /// See if the newly entered BuildingType code is a dupe
        /// </summary>
        public Boolean DupCode(String code, int id)
        {
            // Starts true, so a failed query reports a duplicate rather than a free code.
            Boolean dup = true;
            OleDbConnection dbConnection = new OleDbConnection(dbConnectionString);

            try
            {
                Open(dbConnection);

                // The row being edited is excluded by its id. Example: a code held by row 5 and
                // checked with id 5 finds no row, so the result is false; the same code checked
                // with id 7 finds row 5, so the result is true. For a new type, pass an id that
                // matches no row.
                String sql = "Select BuildingTypeID from BuildingTypeTable WHERE Code=[c] AND NOT BuildingTypeID=[i];";
                OleDbCommand command = new OleDbCommand(sql, dbConnection);

                command.Parameters.Add("@c", OleDbType.Char).Value = code;
                command.Parameters.Add("@i", OleDbType.Integer).Value = id;

                OleDbDataReader data = command.ExecuteReader();

                if (!data.Read()) // No values were read, so it is not a duplicate
                    dup = false;

                data.Close();

            }
            catch (Exception e)
            {
                ErrorHandler(e);
            }

            finally
            {
                Close(dbConnection);
            }

            return dup;
        } // end DupCode

        /// <summary>
        /// Overwrites both the name and the code of the row with the given id. Nothing here checks
        /// the code for duplicates, so callers can run DupCode first.
        /// </summary>
        public void UpdateBuildingType(int id, String type, String code)
        {
            OleDbConnection dbConnection = new OleDbConnection(dbConnectionString);

            try
            {
                Open(dbConnection);

                String sql = "UPDATE BuildingTypeTable SET BuildingType=[t], Code=[c] WHERE BuildingTypeID=[i]";
                OleDbCommand command = new OleDbCommand(sql, dbConnection);

                // Added in the order [t], [c], [i] appear in the SQL, as positional binding
                // requires.
                command.Parameters.Add("@t", OleDbType.Char).Value = type;
                command.Parameters.Add("@c", OleDbType.Char).Value = code;
                command.Parameters.Add("@i", OleDbType.Integer).Value = id;
                command.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                ErrorHandler(e);
            }

            finally
            {
                Close(dbConnection);
            }
        }  // end UpdateBuildingType

        /// <summary>
        /// Deletes a building type from the database
        /// </summary>
        /// <param name="id">Building type to be deleted</param>
        /// <returns>Returns if the building type was deleted</returns>
        public Boolean DeleteBuildingType(int id)
        {
            // Stays false when the type is still referenced or when the check fails.
            Boolean flag = false;
            OleDbConnection dbConnection = new OleDbConnection(dbConnectionString);

            try
            {
                Open(dbConnection);

                // A building type used by any JobTable row is not deleted; the first Read below
                // decides this.
                String sql = "SELECT BuildingTypeID FROM JobTable WHERE BuildingTypeID=[id];";
                OleDbCommand command = new OleDbCommand(sql, dbConnection);

                command.Parameters.Add("@id", OleDbType.Integer).Value = id;

                
                OleDbDataReader data = command.ExecuteReader();

                if (!data.Read())
                {
                    // DELETE * is Access SQL syntax. The parameter is added again because this is
                    // a new command object.
                    command = new OleDbCommand("DELETE * FROM BuildingTypeTable WHERE BuildingTypeID=[id]", dbConnection);
                    command.Parameters.Add("@id", OleDbType.Integer).Value = id;
                    command.ExecuteNonQuery();
                    flag = true;
                }
            }
            catch (Exception e)
            {
                ErrorHandler(e);

            }
            finally
            {
                Close(dbConnection);
            }
            return flag;
        }  // end Delete BuildingType

        /// <summary>
        /// Builds a list of building sizes from the database
        /// </summary>
        /// <returns>Returns a collection of BuildingSize objects</returns>        
        public Collection<BuildingSize> GetBuildingSizes()
        {
            // Unlike the other getters, this returns a Collection and has no ORDER BY, so rows
            // come in whatever order the table returns them.
            Collection<BuildingSize> bSizeList = new Collection<BuildingSize>();

            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);

                    // SELECT * relies on the table's column order: column 0 must be the integer ID
                    // and column 1 the text name.
                    String sql = "Select * from BuildingSizeTable";
                    OleDbCommand cmd = new OleDbCommand(sql, dbConnection);

                    OleDbDataReader data = cmd.ExecuteReader();

                    while (data.Read())
                    {
                        BuildingSize bSize = new BuildingSize();

                        if (!data.IsDBNull(0))
                            bSize.ID = data.GetInt32(0);

                        if (!data.IsDBNull(1))
                            bSize.Name = data.GetString(1);

                        bSizeList.Add(bSize);
                    }  // end while

                    data.Close();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }

                finally
                {
                    Close(dbConnection);
                }
            }

            return bSizeList;
        } // end Building Size list

        /// <summary>
        /// Get a list of area types from the database
        /// </summary>
        /// <returns>List of area type objects</returns>
        public List<AreaType> GetAreaTypes(){
            List<AreaType> aTypeList = new List<AreaType>();

            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);

                    String sql = "SELECT AreaTypeID, AreaType, AreaCode, Fixed FROM AreaTypeTable ORDER BY AreaType";
                    OleDbCommand cmd = new OleDbCommand(sql, dbConnection);

                    OleDbDataReader data = cmd.ExecuteReader();

                    while (data.Read())
                    {
                        // A missing AreaCode becomes an empty string, so area types created
                        // through the one-argument CreateAreaType, which supplies no code, still
                        // load.
                        String code = "";
                        if (!data.IsDBNull(2))
                            code = data.GetString(2);
                        // Columns 0, 1 and 3 are read without DBNull tests, so the ID, name and
                        // Fixed must hold values; a null throws into the catch and stops the loop.
                        aTypeList.Add(new AreaType(data.GetInt32(0), data.GetString(1), code, data.GetBoolean(3)));
                    }  // end while
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }

                finally
                {
                    Close(dbConnection);
                }
            }

            return aTypeList;
        } // end GetAreaTypes

        /// <summary>
        /// Get area type ID from the database. If no such area type
        /// creates a new one and returns ID
        /// </summary>
        /// <param name="areaType">Area Type</param>
        /// <returns>Returns type ID</returns>
        public int GetAreaTypeID(string areaType, bool create = true)
        {
            // 0 means not found; callers cannot tell it apart from a failed lookup.
            int id = 0;
            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);
                    // UCase on both sides makes the match case-insensitive, so 'office' finds
                    // 'Office'. If several rows match, the first one read wins.
                    OleDbCommand cmd = new OleDbCommand("select AreaTypeID from AreaTypeTable where UCase(AreaType)=UCase(?)", dbConnection);
                    cmd.Parameters.Add("@AreaType", OleDbType.Char).Value = areaType;

                    using(OleDbDataReader data = cmd.ExecuteReader())
                    {
                        if( data.Read() )
                            id = data.GetInt32(0);

                        data.Close();
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }

                finally
                {
                    Close(dbConnection);
                }
            }
            // If no ID found, create it once and look it up again
            if (id == 0 && create)
            {
                CreateAreaType(areaType);
                // create is false on this call, so if the insert failed, the second lookup returns
                // 0 instead of recursing again. Example: 'Lab' is absent and gives 0,
                // CreateAreaType inserts it, and this call returns its new AreaTypeID.
                id = GetAreaTypeID(areaType, false);
            }
            return id;
        } // end GetAreaTypeID

        /// <summary>
        /// Answers the opposite question to DupCode: returns true when no other row (AreaTypeID not
        /// equal to id) already uses areaCode, meaning the code is free for that row.
        /// </summary>
        public Boolean ValidateAreaCode(String areaCode, int id)
        {
            // Starts false, so a failed query reports the code as not valid.
            Boolean flag = false;

            OleDbConnection dbConnection = new OleDbConnection(dbConnectionString);

            try
            {
                Open(dbConnection);

                // The row being edited is excluded by its id, in the same way as in DupCode.
                String sql = "SELECT * FROM AreaTypeTable WHERE AreaCode=[ac] AND NOT AreaTypeID=[id]";
                OleDbCommand command = new OleDbCommand(sql, dbConnection);

                command.Parameters.Add("@ac", OleDbType.Char).Value = areaCode;
                command.Parameters.Add("@id", OleDbType.Integer).Value = id;

              OleDbDataReader data = command.ExecuteReader();

              if (!data.Read())
                  flag = true;

              data.Close();

            }
            catch (Exception e)
            {
                ErrorHandler(e);

            }
            finally
            {
                Close(dbConnection);
            }

            return flag;
        }  // end Validate AreaCode

        /// <summary>
        /// Inserts only the name and leaves AreaCode to the table. GetAreaTypeID calls this and
        /// then looks the new row up again to get its ID.
        /// </summary>
        private void CreateAreaType(String areaType)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);
                    // The ? placeholder takes the single parameter below; its name does not affect
                    // binding.
                    OleDbCommand cmd = new OleDbCommand("insert into AreaTypeTable(AreaType) VALUES(?)", dbConnection);
                    cmd.Parameters.Add("@AreaType", OleDbType.Char).Value = areaType;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(dbConnection);
                }
            }
        } // end CreateAreaType

        /// <summary>
        /// Creates a new area type
        /// </summary>
        /// <param name="areaType">Area Type</param>
        /// <param name="areaCode">Area Code</param>
        public void CreateAreaType(String areaType, String areaCode)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);
                    // Nothing here checks the code for duplicates, so ValidateAreaCode can be
                    // called first with an id that matches no row.
                    OleDbCommand cmd = new OleDbCommand("insert into AreaTypeTable(AreaType, AreaCode) VALUES(?, ?)", dbConnection);
                    cmd.Parameters.Add("@AreaType", OleDbType.Char).Value = areaType;
                    cmd.Parameters.Add("@AreaCode", OleDbType.Char).Value = areaCode;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(dbConnection);
                }
            }
        } // end CreateAreaType

        public void UpdateAreaType(int id, String areaType, String areaCode)
        {
            using (OleDbConnection dbConnection = new OleDbConnection(dbConnectionString))
            {
                try
                {
                    Open(dbConnection);
                    // The three ? placeholders are bound in Add order: name, code, then id. Names
                    // such as @AreaKey do not affect binding.
                    OleDbCommand cmd = new OleDbCommand("UPDATE AreaTypeTable SET AreaType=?, AreaCode=? WHERE AreaTypeID=?", dbConnection);
                    cmd.Parameters.Add("@AreaType", OleDbType.Char).Value = areaType;
                    cmd.Parameters.Add("@AreaCode", OleDbType.Char).Value = areaCode;
                    cmd.Parameters.Add("@AreaKey", OleDbType.Integer).Value = id;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    ErrorHandler(e);
                }
                finally
                {
                    Close(dbConnection);
                }
            }
        }  // end UpdateAreaType

        /// <summary>
        /// Follows the same steps as DeleteBuildingType, but the reference check is against
        /// DataLoggerTable: an area type used by any logger row is kept, and false is returned.
        /// </summary>
        public Boolean DeleteAreaType(int id)
        {
            Boolean flag = false;
            OleDbConnection dbConnection = new OleDbConnection(dbConnectionString);

            try
            {
                Open(dbConnection);

                String sql = "SELECT AreaTypeID FROM DataLoggerTable WHERE AreaTypeID=[id];";
                OleDbCommand command = new OleDbCommand(sql, dbConnection);

                command.Parameters.Add("@id", OleDbType.Integer).Value = id;
                
                OleDbDataReader data = command.ExecuteReader();

                if (!data.Read())
                {
                    // Reached only when the check found no referencing row.
                    command = new OleDbCommand("DELETE * FROM AreaTypeTable WHERE AreaTypeID=[id]", dbConnection);
                    command.Parameters.Add("@id", OleDbType.Integer).Value = id;
                    command.ExecuteNonQuery();
                    flag = true;
                }
            }
            catch (Exception e)
            {
                ErrorHandler(e);

            }
            finally
            {
                Close(dbConnection);
            }
            return flag;
        }  // end DeleteAreaType
    }
}
