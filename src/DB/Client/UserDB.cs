using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using DL6.Err;

namespace DB.Client
{
	/// <summary>
    /// Opens/Closes/Disposes the databases.
	/// </summary>
	public class UserDB : System.IDisposable
	{		
		/// <summary>
		/// Declare error and user prompt delegates
		/// </summary>
		public delegate void ErrorOccuredDelegate ( string error);
		public delegate DialogResult PromptUserDelegate(string text, string caption, MessageBoxButtons buttons);

		/// <summary>
		/// Declare events for error and user prompt
		/// </summary>
		public event ErrorOccuredDelegate ErrorOccured;
		public event PromptUserDelegate PromptUser;

        private const string curDB = "App_Data/dlssdb.mdb";
        private const string templateDB = "App_Data/_dlsTemp.mdb";
		private string directory = "";

		/// <summary>
		/// Constructor
		/// </summary>
		public UserDB()
		{
            // Creates the database from the template only when it is missing, so existing data is
            // never overwritten; a missing template makes File.Copy throw out of this constructor.
            string path = Application.ExecutablePath;
            // Keeps the executable's folder, e.g. C:\App\dl6.exe gives C:\App, and directory
            // becomes C:\App\.
            path = System.IO.Path.GetDirectoryName(path);
            directory = path + "\\";           

            //if current db is not existant copy template
            if (!System.IO.File.Exists(directory + curDB))
                System.IO.File.Copy(directory + templateDB, directory + curDB);
		}

		public string GetDBConnectionString()
		{
			return this.dbConnectionString;
		}

		/// <summary>
		/// Returns the database connection string for the user database.
		/// </summary>
        protected string dbConnectionString
        {
            get 
            {
                return ("Provider=Microsoft.Jet.OLEDB.4.0;" +
                                        "Data Source=" + directory + curDB + ";" +
                                        "Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Persist Security Info=True;");
            }
        }

		/// <summary>
		/// Returns the database connection string for a filename
		/// </summary>
		protected string formatConnectionString(string fn) 
		{
		    // Backslashes become forward slashes before the path goes into Data Source.
		    fn = fn.Replace("\\", "/");

            return ("Provider=Microsoft.Jet.OLEDB.4.0;" +
            "Data Source=" + fn + ";" +
            "Jet OLEDB:Database Password=YOUR_FILE_DB_PASSWORD");
           
		}

		/// <summary>
		/// Opens the given database. 
		/// </summary>
		public void Open(OleDbConnection conn) 
		{
			try 
			{
                if (conn != null)
                {
                    conn.Open();
                }
			}
			catch (Exception err) 
			{
				// Open failures are reported, not rethrown, so callers must check conn.State; a
				// null connection is ignored.
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// Closes the connection.
		/// </summary>
		public void Close(OleDbConnection conn) 
		{
			try 
			{
				// Already closed connections are skipped; errors are reported, not thrown.
				if (conn != null && conn.State != ConnectionState.Closed)
                    conn.Close();
            }
			catch (Exception err) 
			{
				this.ErrorHandler(err);
			}
		}

		/// <summary>
		/// Closes the connection as it is being disposed of.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			this.Dispose(true, null);
		}

		/// <summary>
		/// Disposes of the Open Database.
		/// </summary>
		/// <param name="disposing">Flag to determine in item is calling dispose or is in the midst of finalizing.</param>
		public void Dispose(bool disposing, OleDbConnection conn)
		{
            // The connection is closed only when disposing is true; finalization is suppressed
            // either way.
            if (disposing)
            {
                if (conn != null && conn.State != ConnectionState.Closed)
                    conn.Close();
            }
            GC.SuppressFinalize(this);		
		}

		/// <summary>
		/// Logs the error from the error event.
		/// </summary>
		protected void ErrorHandler(Exception ex)
		{
			ErrorLog.LogErr(ex);

			// The error is always logged; the event fires only with a subscriber.
			if (this.ErrorOccured != null)
			{
				this.ErrorOccured(ex.Message + System.Environment.NewLine + 
                    System.Environment.NewLine + ex.StackTrace);
            }
		}
	}
}
