/*
 * A Windows Forms dialog that uploads one locally stored job to a server over HTTP GET requests
 * and then asks the server to produce a report. The constructor reads the job from the local
 * database and decides whether the overwrite option is offered. Clicking Process runs a fixed
 * chain: the job record, its groups, each logger record followed by its readings, the utility
 * rates, and finally the report request. Each step takes the server key returned in an "OK~n"
 * reply and places it in the tilde-separated payload of later steps. Several send methods report
 * their last attempt through the shared validData field, and the generation window stays disabled
 * while this form is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Web;

using DB.Client;
using DL6.Err;
using DL6.DBObj;
using DL6.Upload;
using DL6.DataStruct;

namespace DL6
{
	public class frmUpload : Form
	{
		/// <summary>
		/// The date format gives month/day/year and the time format gives 12-hour time with an
		/// AM/PM designator; every date and time sent to the server uses these two formats.
		/// </summary>
		private const string AmericanDateFormat = "{0:MM/dd/yyyy}";
		private const string AmericanTimeFormat = "{0:hh:mm:ss tt}";
		/// <summary>
		/// Shown when the job already has a server ID, and shown again after a successful upload.
		/// </summary>
		private const string strSent = "This job has been uploaded to the server before.  You can overwrite this data or create a new report by sending the data again.";

		private int jobId;
		/// <summary>
		/// The owning window; it is disabled in frmUpload_Load and re-enabled in
		/// frmUpload_FormClosing.
		/// </summary>
		private frmGeneration generationWin;

		private Button btnClose;
		private Label lblJob;
		private Button btnUpload;
		private Label lblUpload;
		private Label lblProgress;
		private CheckBox chkOverwrite;
		private ProgressBar barUpload;
		private ListBox lstTime;

        private JobConnection jobDB = null;
        private Job job = null;
		private LoggerConnection logDB = null;
        private UtilityConnection utilDB = null;
        private GroupConnection groupDB = null;

        /// <summary>
        /// Shared result flag written by SendJobData, SendGroup, SendLogger and the report loop. It
        /// reflects only the last attempt of the most recent call, so callers must check it right
        /// after the call they care about.
        /// </summary>
        private bool validData = true;

		private List<int> sentGroups = new List<int>();

		private IContainer components = null;

		/// <summary>
		/// Any exception during setup is logged and not rethrown, so the form can still open with
		/// some fields left null and the controls as the designer created them.
		/// </summary>
		public frmUpload(int jId, frmGeneration g)
		{
			try
			{
				InitializeComponent();
				generationWin = g;

				jobDB = new JobConnection();
				logDB = new LoggerConnection();
                utilDB = new UtilityConnection();
                groupDB = new GroupConnection();
				jobId = jId;

				// Get the job information.
                job = jobDB.GetJobInfo(jobId);
				String desc = jobDB.GetJobDesc(jobId);
				float idealTextSize = Justify.size(desc, "Microsoft Sans Serif",
					20.25f, lblJob);
				lblJob.Font = new Font("Microsoft Sans Serif", idealTextSize);
				lblJob.Text = job.JobListing;

				// A ServerJobID of 0 means the job has no server copy, so there is nothing to
				// overwrite and the checkbox stays disabled.
				if (job.ServerJobID == 0)
				{
					lblUpload.Text = "This job has not been uploaded to the server before.";
					chkOverwrite.Checked = false;
					chkOverwrite.Enabled = false;
				}
				else
				{
					lblUpload.Text = strSent;
					chkOverwrite.Checked = false; // a new report is our default
					chkOverwrite.Enabled = true;
				}

				ToolTip t = new ToolTip();
				t.SetToolTip(chkOverwrite, @"Check to replace the old report with a new one.  Leave unchecked to generate a new report and preserve the old one as well."); 
				t.SetToolTip(btnUpload, "Send this job to the server to generate a report."); 
				t.SetToolTip(btnClose, "Exit window.");
				t.SetToolTip(barUpload, "Progress in sending the data.");
				t.SetToolTip(lstTime, "Messages about progress.");

				// Pairs with frmUpload_Load, which disables the generation window; this handler
				// restores it however the form is closed.
				this.FormClosing += new FormClosingEventHandler(frmUpload_FormClosing);

			}
			catch (Exception e) {
				ErrorLog.LogErr(e);
			}
		}

		public void frmUpload_Load(Object o, EventArgs e)
		{
			int x, y;
			// Centres the form on the primary screen's working area, for example (1920 - 650) / 2
			// = 635 pixels from the left.
			x = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
			y = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
			this.Left = x;
			this.Top = y;

			generationWin.Enabled = false;
		}

		private void frmUpload_FormClosing(object sender, FormClosingEventArgs e)
		{
			generationWin.Enabled = true;
		}

		private void btnClose_Click(Object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Creates the commands for all uploads to the server and sends the data to the server.
		/// </summary>
		private void btnUpload_Click(Object sender, EventArgs e)
		{
			// The steps must run in this order: the job key from SendJobData goes into every later
			// payload, and the logger key from SendLogger names the readings sent by
			// SendLoggerData.
			try
			{
				// send to the server and generate the report
				this.btnUpload.Enabled = false;
				this.barUpload.Enabled = true;
				this.lblProgress.Text = "Sending job";
				// The upload runs on the UI thread, so DoEvents is called between steps to let
				// labels, the list and the progress bar repaint.
				Application.DoEvents();
				Stopwatch jobsw = new Stopwatch(); // time the entire process
				Stopwatch sw = new Stopwatch();      // time each selection
				jobsw.Start();
				sw.Start();
				String result = SendJobData();
				if (validData == false) 
				{
					MessageBox.Show("Could not submit job data.");
					return;
				}

				// If SendJobData accepted a reply that does not begin with "OK", it returns "NG",
				// and Int32.Parse throws. The catch below then shows "Error in uploading". A reply
				// of "OK~0" gives 0 and is rejected here.
				int jobKey = ParseNumber(result);
				if (jobKey == 0) 
				{
					MessageBox.Show("Cannot send job to the server. Check your Internet link or try again later");
					return;
				}

				sw.Stop();
				sw.Reset();
				sw.Start();
				barUpload.Value = 0;
				// SendGroups returns lower-case "ng" if the last attempt for any group failed.
				// Every group is still tried before this check runs.
				if (SendGroups(jobId, jobKey) == "ng")
				{
					MessageBox.Show("Error sending groups");
					return;
				}
				sw.Stop();
				// send the loggers.
				List<DataLogger> loggers = logDB.GetLoggersForJob(jobId);
				int numLoggers = loggers.Count;
				int count = 0;
				String res = "";
				// Excluded loggers and loggers without data still advance count, so the bar
				// reaches 100. For example, with 4 loggers, finishing the third sets it to 3 * 100
				// / 4 = 75.
				while (count < numLoggers) 
				{
					if (loggers[count].Exclude) 
					{
						// exclude it (increment but don't send)
						lstTime.Items.Add("Logger #" + loggers[count].SerialNumber + " " 
							 + loggers[count].RoomLocation + " excluded");
						Application.DoEvents();
					} 
					else 
					{
						lstTime.Items.Add("Sending logger #" + loggers[count].SerialNumber + " " + loggers[count].RoomLocation);
						Application.DoEvents();
						sw.Reset();
						sw.Start();
						LoggerDataScope lds = logDB.LoggerHasDownload(loggers[count], true);
						sw.Stop();

						// The count and the bar are advanced here because continue skips the
						// increment at the bottom of the loop.
						if (lds.dataExists == false) {
							lstTime.Items.Add("No data to upload");
							count++;
							barUpload.Value = (count * 100) / numLoggers;
							continue;
						} 

						sw.Reset();
						sw.Start();
						String lid = SendLogger(loggers[count], jobKey);
						if (validData == false)
						{
							MessageBox.Show("Error sending logger");
							return;
						}
						
						sw.Stop();
						lstTime.Items.Add("Sending logger #" + loggers[count].SerialNumber 
							+ " " + loggers[count].RoomLocation + "'s data");
						Application.DoEvents();

						// Have to send the logger data now so we can start parsing the
						// format.
						sw.Reset();
						sw.Start();
						int lKey = ParseNumber(lid);
						// SendLoggerData returns "NG" only when a block fails. It returns "" when
						// the logger has no readings, and that passes this check.
						String lOK = SendLoggerData(loggers[count].DataLoggerID, lKey);
						sw.Stop();
						if (lOK == "NG")
						{
							MessageBox.Show("Error sending logger data");
							return;
						}
					}
					count++;
					barUpload.Value = (count * 100) / numLoggers;
				}

				sw.Reset();
				sw.Start();
				Application.DoEvents();
				// SendRate returns "" when the job has no utility scheme, which is not "NG", so
				// the upload goes on to the report request.
				String rateRes = SendRate(jobKey);
				sw.Stop();
				if (rateRes == "NG")
				{
					MessageBox.Show("Error sending rates");
					return;
				}

				// Unlike the other commands, the report request is comma-separated and passed as
				// lvString, URL-encoded as a whole.
				String strCode = Upload.Upload.tyContractor.Key + "," + jobKey 
					+ "," + job.CompanyName + "," + job.ProjectName;
				strCode = HttpUtility.UrlEncode(strCode);
	
				sw.Reset();
				sw.Start();
				String urlCreateReport = Upload.Upload.gtURLToASPPages
					+ "ProduceTheReportASP.asp?lvString=" + strCode;
				int ctr = 0;
				// Up to five tries. A reply that is empty or one character long, starts with
				// "ng" in any case, or starts with "<" counts as failure. Setting ctr to 5 ends the
				// loop after the increment.
				while (ctr < 5) 
				{
					res = SubmitURL.send(urlCreateReport);

					if (res.Length < 2) 
					{
						validData = false;
					}
					else if ("ng".Equals(res.Substring(0, 2).ToLower())) 
					{
						validData = false;
					}
					else if (res.StartsWith("<")) 
					{
						validData = false;
					}
					else
					{
						validData = true;
						ctr = 5;
					}
					ctr++;
				} 
				sw.Stop();
				if (validData == false)
				{
					MessageBox.Show("Could not create the report.");
					return;
				}

				// Mark the job as sent
				jobDB.SentToServer(jobId, jobKey);
				jobsw.Stop();
				lstTime.Items.Add("TOTAL:  " + jobsw.Elapsed);

				if (Upload.Upload.limited)
					lblProgress.Text = "Sent all data.  Please ship back your loggers.  A report will be generated when a valid tracking number or the loggers themselves have been received.";
				else
					lblProgress.Text = "Sent all data.  Your report will be generated within an hour.";

				// The job now has a server copy, so the label switches to the sent text. LoadJobs
				// refreshes the generation window's job list.
				lblUpload.Text = frmUpload.strSent;
				generationWin.LoadJobs();
			} 
			catch (Exception t)
			{
				lblProgress.Text = "Error in uploading";
				ErrorLog.LogErr(t);
			}
			finally
			{
				// The finally block also runs on each early return above, so the Process button is
				// enabled again after any failure.
				Application.DoEvents();
				this.btnUpload.Enabled = true;
				this.barUpload.Enabled = false;
			}
		}

		/// <summary>
		/// Returns the number at the start of s, up to the first space
		/// </summary>
		/// <param name="s">String the identifier field of the server's OK reply, such as 1734</param>
		/// <returns>int the identifier returned from the server</returns>
		int ParseNumber(String s)
		{
			// "1734 OK" gives 1734, and "1734" with no space also gives 1734. An empty or
			// non-numeric field makes Int32.Parse throw.
			int spaceLoc = s.IndexOf(" ");
			if (spaceLoc < 0)
				return Int32.Parse(s);
			return Int32.Parse(s.Substring(0, spaceLoc));
		}


		/// <summary>
		/// Sends the job to the server.
		/// </summary>
		private String SendJobData()
		{
			// The fields are joined with "~" in the order the server expects. The install and
			// removal dates appear twice, and the last field is the overwrite flag (1 replaces the
			// old report, 0 keeps it).
			String strData = Upload.Upload.tyContractor.Key + "~" +  job.CompanyName + "~" +
				job.ProjectName + "~" + 
				String.Format(AmericanDateFormat, job.DateInstalled) + "~" + 
				String.Format(AmericanDateFormat, job.DateRemoved) + "~" + 
				job.BuildingType.Name + "~" + job.BuildingType.ID + "~" + 
				job.BuildingSize.Name + "~" + job.BuildingSize.ID + "~" + 
				job.NumShifts.ToString();

			strData += "~" + String.Format(AmericanDateFormat, job.DateInstalled) + "~" + 
				String.Format(AmericanDateFormat, job.DateRemoved);
			strData += "~1~0~0~0"; // spares
			if (chkOverwrite.Checked)
				strData += "~1";
			else
				strData += "~0";

			// The whole payload, separators included, is encoded so that it fits in the data query
			// parameter.
			strData = HttpUtility.UrlEncode(strData);

			// Have to try this command multiple times
			int ctr = 0;
			String result = "";
			// Up to five tries. A reply shorter than two characters, one starting with "ng" or
			// "er" in any case, or one starting with "<" counts as failure. Any other reply sets
			// ctr to 5, and the increment then ends the loop.
			while (ctr < 5) 
			{
				result = SubmitURL.send(Upload.Upload.gtURLToASPPages + "DLServerParse.asp?command=12&data=" + strData);
				int rsLen = result.Length;
				String sub = rsLen < 2 ? "" : result.Substring(0, 2).ToLower();

				if (rsLen < 2) 
				{
					validData = false;
				}
				else if (sub == "ng") 
				{
					validData = false;
				}
				else if (sub == "er") 
				{
					validData = false;
				}
				else if (result.Substring(0, 1) == "<") 
				{
					validData = false;
				}
				else
				{
					validData = true;
					ctr = 5;
				}
				ctr++;
			}

			// result holds the last reply whether it was accepted or not. The "OK" test is
			// case-sensitive: "OK~1734" yields "1734", and anything else yields "NG".
			String[] keys = result.Split('~');
			// check that OK n data was received.
			if (keys[0] == "OK")
				result = keys[1];
			else
				result = "NG";

			return result;
			
		}

		/// <summary>
		/// sjId is the server job key. Groups are sent one by one and a failure does not stop the
		/// rest; only validData after each call is checked, not the string SendGroup returns.
		/// </summary>
		private String SendGroups(int jId, int sjId)
		{
			String result = "ok";
            Dictionary<int, String> groups = groupDB.GetSavedGroupNames(jId);
            foreach (KeyValuePair<int, String> group in groups)
            {
				SendGroup(jId, sjId, group.Key);
				if (validData == false)
					result = "ng";
			}
			return result;
		}

		/// <summary>
		/// Sends a group to the server
		/// </summary>
		private String SendGroup(int jId, int sj, int groupId)
		{
            // On an accepted reply such as "OK~57", the server group id 57 is stored locally
            // through UpdateServer before the loop ends. This is what later lets loggers refer to
            // their group on the server.
            LoggerGroup g = groupDB.GetGroupInformation(groupId);
            // create the entry on the server

			String strData = Upload.Upload.tyContractor.Key + "~" + sj.ToString() + "~" + 
                g.GroupName + "~" +
                g.Location + "~" + g.AreaType.Name + "~" + g.ExistingWattage.ToString() +
                "~" + g.RetrofitWattage.ToString() +
				"~" + String.Format(AmericanDateFormat, g.InstallDate) + 
				"~" + String.Format(AmericanDateFormat, g.RemovedDate) + 
                "~" + g.AreaType.Code;

			strData = HttpUtility.UrlEncode(strData);

			// Have to try this command multiple times
			int ctr = 0;
			String result = "";
			while (ctr < 5) 
			{
				result = SubmitURL.send(Upload.Upload.gtURLToASPPages + "DLServerParse.asp?command=13&data=" + strData);

				if (result.Length < 2) 
				{
					validData = false;
				}
				else if (result.Substring(0, 2).ToLower() == "ng") 
				{
					validData = false;
				}
				else if (result.Substring(0, 1) == "<") 
				{
					validData = false;
				}
				else
				{
					String[] r = result.Split('~');
					int grpId = Int32.Parse(r[1]);
	                groupDB.UpdateServer(groupId, grpId);

					validData = true;
					ctr = 5;
				}
				ctr++;
			} 
			
			String[] keys = result.Split('~');
			// check that OK n data was received.
			if (keys[0] == "OK")
				result = keys[1];
			else
				result = "NG";

			return result;
		}

		private String SendLogger(DataLogger log, int sj)
		{
			// add the logger to the site
			DateTime sDate = new DateTime(2002, 2, 2);
			if (log.StartDate.HasValue)
				sDate = log.StartDate.Value;
            String sd = String.Format(AmericanDateFormat, sDate) + " " +
                String.Format(AmericanTimeFormat, sDate);

            DateTime eDate = new DateTime(2092, 2, 2);
            if (log.EndDate.HasValue)
                eDate = log.EndDate.Value;
            String ed = String.Format(AmericanDateFormat, eDate) + " " +
                String.Format(AmericanTimeFormat, eDate);


            String strData = Upload.Upload.tyContractor.Key + "~" + sj.ToString() +
                "~" + log.SerialNumber + "~" + log.RoomLocation;

            // ShiftAdd is sent as 1, or as -1 when false, ahead of the day, hour and minute
            // amounts of the shift.
            if (log.ShiftAdd)
                strData += "~1";
            else
                strData += "~-1";

            strData += "~" + log.ShiftDays.ToString() + "~" + log.ShiftHours.ToString() +
                "~" + log.ShiftMinutes.ToString() +
                "~" + log.AreaType.Name + "~" + log.ExistingWattage.ToString()
                + "~" + log.RetrofitWattage.ToString() + "~" + log.Group.ServerId;

            strData += "~" + sd + "~" + ed + "~" +
                       String.Format(AmericanDateFormat, log.StartUsing) + " " +
                       String.Format(AmericanTimeFormat, log.StartUsing) + "~" +
                       String.Format(AmericanDateFormat, log.EndUsing) + " " +
                       String.Format(AmericanTimeFormat, log.EndUsing) + "~" +
                       log.Delay.ToString() + "~" + log.AreaType.Code;

			strData = HttpUtility.UrlEncode(strData);

			// Have to try this command multiple times
            String url = Upload.Upload.gtURLToASPPages + "DLServerParse.asp?command=14&data=" + strData;
            String result = "";
			// Here a reply must be at least 15 characters long to be accepted. On failure,
			// continue skips the ctr = 5 assignment and moves to the next try; on success, ctr = 5
			// plus the loop's increment ends it.
			for (int ctr = 0; ctr < 5; ctr++) 
			{
                result = SubmitURL.send(url);
                if (result.Length < 15)
                {
                    validData = false;
                    continue;
                }

                if (result.Substring(0, 2).ToLower() == "ng")
                {
                    validData = false;
                    continue;
                }

                if (result.Substring(0, 1) == "<")
                {
                    validData = false;
                    continue;
                }

                validData = true;
                ctr = 5;

				
			} 
			
			String[] keys = result.Split('~');
			// check that OK n data was received.
			if (keys[0] == "OK")
				result = keys[1];
			else
				result = "NG";

			return result;
		}

        /// <summary>
        /// Readings are sent in blocks of up to 50 under command 15. Each block starts with the
        /// key, the logger's server key and the number of readings that follow, and each reading
        /// adds a MMddyyHHmm timestamp, the light value and the occupancy value. For 120 readings
        /// the blocks hold 50, 50 and 120 - 101 + 1 = 20 readings.
        /// </summary>
        private String SendLoggerData(int logId, int logKey) 
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();

			String result = "";
			List<LoggerData> data = logDB.GetReadings(logId);
			sw.Stop();

			int count = 1; // the count of entries in a data block
			// ddCount is the 1-based position of the next reading. When it passes max, the current
			// block is sent even if it holds fewer than 50 readings.
			int ddCount = 1;
			// With no readings the loop never runs, nothing is sent, and "" is returned.
			int max = data.Count;

			String strData = Upload.Upload.tyContractor.Key + "~" + logKey;
			String strStream = ""; // the stream to send
			foreach (LoggerData rec in data) 
			{
				if (count == 1) 
				{
					sw.Reset();
					sw.Start();
					// the start of a new block
					strStream = strData;
					// how many are there for this transmission?
					if (ddCount + 50 > max)
						strStream += "~" + (max - ddCount + 1);
					else
						strStream += "~" + 50;
				}

				strStream += "~" + rec.DateAndTime.ToString("MMddyyHHmm") + "~" +
                    rec.Light.ToString() + "~" + rec.Occupancy.ToString();
				ddCount = ddCount + 1;

				if (count >= 50 || ddCount > max)
				{
					// URL encode strStream
					strStream = HttpUtility.UrlEncode(strStream);
					
					// send it.
					// Have to try this command multiple times
					sw.Stop();
					sw.Reset();
					sw.Start();
					String o = "";
					for (int ctr = 0; ctr < 5; ctr++) 
					{
                        String url = Upload.Upload.gtURLToASPPages + "DLServerParse.asp?command=15&data=" + strStream;

                        o = SubmitURL.send(url);
						// Only an empty reply is retried, up to five times; any other reply ends
						// the retries. A block that fails ends the sending with "NG".
						if (o == "") 
							result = "NG";
						else 
						{
                            ctr = 5;

                            String[] keys = o.Split('~');
							// check that OK n data was received.
							if (keys[0] == "OK")
								result = keys[1];
							else
								result = "NG";
						} 
						sw.Stop();
					} 
					if (result == "NG")
						return result;
                    // Set to 0 here and incremented just below, so the next reading starts a new
                    // block with a fresh header.
                    count = 0;
				}
                count++;
			}

			return result;
		}

		/// <summary>
        /// Sends the utility rate to the server.  The order is important because
        /// they will be in order when retrieved on the server.
		/// </summary>
		private String SendRate(int jobKey) 
		{
			String result = "";

			UtilityScheme u = utilDB.GetUtilitySchemeForJob(this.jobId);
			if (u.SchemeID > 0) 
			{
                List<RateData> rates = utilDB.GetJobUtilityRateData(this.jobId);
                int rateCount = rates.Count;

				// Determine if the same or weekend/weekday schedules
				// are used.
				bool sameRates = true;
				bool wkRates = true;
				// Indexing rates[0] assumes a scheme has at least one rate. An empty list throws
				// here, and the click handler's catch handles it.
				DateTime firstSun = rates[0].Sunday;
				DateTime firstMon = rates[0].Monday;
				foreach (RateData rec in rates) 
				{
					// sameRates stays true only when every rate's Sunday and Saturday equal the
					// first rate's Sunday. wkRates stays true only when all five weekdays of every
					// rate equal the first rate's Monday.
					if (firstSun != rec.Sunday || firstSun != rec.Saturday)
						sameRates = false;
					if (firstMon != rec.Monday || firstMon != rec.Tuesday
						|| firstMon != rec.Wednesday || firstMon != rec.Thursday
						|| firstMon != rec.Friday)
						wkRates = false;
				}
				
				// what is the utility's code?
				String strData = Upload.Upload.tyContractor.Key;
				strData = strData + "~" + jobKey + "~" + u.CompanyName + "~" +
					u.ScheduleName;
				
				// do we use the same schedule during all days?
				if (sameRates)
					strData += "~1";
				else
					strData += "~0";

				// do we use the same schedule during all week days?
				if (wkRates)
					strData += "~1";
				else
					strData += "~0";

				// the rate names
                foreach (RateData r in rates)
                {
                    strData = strData + "~" + r.RateString;
                }

				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// the consumption rates
                foreach (RateData r in rates) strData += "~" + r.ConsumptionRate.ToString();
				for (int i = rateCount; i < 4; i++)
					strData += "~0.10";

				// demand rates
                foreach (RateData r in rates) strData += "~" + r.DemandRate.ToString();
				for (int i = rateCount; i < 4; i++)
					strData += "~1.00";

				// do the ranges
				DateTime nul = new DateTime();
				// in sunday
                foreach (RateData r in rates)
				{
					if (r.Sunday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Sunday)
							+ " " + String.Format(AmericanTimeFormat, r.Sunday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// in monday
                foreach (RateData r in rates)
				{
					if (r.Monday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Monday)
							+ " " + String.Format(AmericanTimeFormat, r.Monday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// in tuesday
                foreach (RateData r in rates)
				{
					if (r.Tuesday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Tuesday)
							+ " " + String.Format(AmericanTimeFormat, r.Tuesday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// in wed
                foreach (RateData r in rates)
				{
					if (r.Wednesday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Wednesday)
							+ " " + String.Format(AmericanTimeFormat, r.Wednesday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// in thurs
                foreach (RateData r in rates)
				{
					if (r.Thursday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Thursday)
							+ " " + String.Format(AmericanTimeFormat, r.Thursday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// in fri
                foreach (RateData r in rates)
				{
					if (r.Friday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Friday)
							+ " " + String.Format(AmericanTimeFormat, r.Friday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// in sat
                foreach (RateData r in rates)
				{
					if (r.Saturday == nul) strData += "~(none)";
					else
						strData = strData + "~" + String.Format(AmericanDateFormat, r.Saturday)
							+ " " + String.Format(AmericanTimeFormat, r.Saturday);
				}
				for (int i = rateCount; i < 4; i++)
					strData += "~(none)";

				// an end-of-record marker
				strData += "~END";

				// now URL encode the strData string
				strData = HttpUtility.UrlEncode(strData);

				// send the string
                String url = Upload.Upload.gtURLToASPPages + "DLServerParse.asp?command=17&data=" + strData;
                String o = SubmitURL.send(url);
				if (o == "") 
					result = "NG";
				else 
				{
					String[] keys = o.Split('~');
					// check that OK n data was received.
					if (keys[0].Substring(0, 2).ToUpper() == "OK")
						result = keys[1];
					else
						result = "NG";
				} 
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnClose is both the CancelButton and a button with DialogResult Cancel, so Escape or a
		/// click on it closes the form and fires FormClosing.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUpload));
			this.btnClose = new Button();
			this.lblJob = new Label();
			this.btnUpload = new Button();
			this.lblUpload = new Label();
			this.lblProgress = new Label();
			this.chkOverwrite = new CheckBox();
			this.barUpload = new ProgressBar();
			this.lstTime = new ListBox();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(448, 254);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 72;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// lblJob
			// 
			this.lblJob.Font = new Font("Microsoft Sans Serif", 20.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblJob.ForeColor = SystemColors.ActiveCaption;
			this.lblJob.Location = new Point(23, 19);
			this.lblJob.Name = "lblJob";
			this.lblJob.Size = new Size(553, 31);
			this.lblJob.TabIndex = 73;
			this.lblJob.Text = "Current Job";
			this.lblJob.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnUpload
			// 
			this.btnUpload.ForeColor = SystemColors.ActiveCaption;
			this.btnUpload.Location = new Point(119, 254);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new Size(75, 23);
			this.btnUpload.TabIndex = 75;
			this.btnUpload.Text = "&Process";
			this.btnUpload.UseVisualStyleBackColor = true;
			this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
			// 
			// lblUpload
			// 
			this.lblUpload.AutoSize = true;
			this.lblUpload.Location = new Point(26, 69);
			this.lblUpload.Name = "lblUpload";
			this.lblUpload.Size = new Size(73, 13);
			this.lblUpload.TabIndex = 78;
			this.lblUpload.Text = "Not Uploaded";
			// 
			// lblProgress
			// 
			this.lblProgress.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblProgress.ForeColor = SystemColors.ActiveCaption;
			this.lblProgress.Location = new Point(26, 135);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new Size(550, 55);
			this.lblProgress.TabIndex = 79;
			this.lblProgress.Text = "No action in progress";
			// 
			// chkOverwrite
			// 
			this.chkOverwrite.AutoSize = true;
			this.chkOverwrite.Location = new Point(119, 100);
			this.chkOverwrite.Name = "chkOverwrite";
			this.chkOverwrite.Size = new Size(109, 17);
			this.chkOverwrite.TabIndex = 80;
			this.chkOverwrite.Text = "Overwrite existing";
			this.chkOverwrite.UseVisualStyleBackColor = true;
			// 
			// barUpload
			// 
			this.barUpload.Enabled = false;
			this.barUpload.Location = new Point(29, 214);
			this.barUpload.Name = "barUpload";
			this.barUpload.Size = new Size(553, 23);
			this.barUpload.TabIndex = 81;
			// 
			// lstTime
			// 
			this.lstTime.FormattingEnabled = true;
			this.lstTime.Location = new Point(29, 301);
			this.lstTime.Name = "lstTime";
			this.lstTime.Size = new Size(579, 407);
			this.lstTime.TabIndex = 82;
			// 
			// frmUpload
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(633, 746);
			this.Controls.Add(this.lstTime);
			this.Controls.Add(this.barUpload);
			this.Controls.Add(this.chkOverwrite);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.lblUpload);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.lblJob);
			this.Controls.Add(this.btnClose);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmUpload";
			this.Text = "Upload";
			this.Load += new EventHandler(this.frmUpload_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
