/*
 * Lists the attached data loggers that are not yet saved to the current job, shows the selected
 * logger's clock, battery and usage dates, and lets the user edit that logger's job settings
 * before viewing its data or saving it. Construction runs initWindow, which loads the job, fills
 * the area and delay lists and scans for devices. Picking a serial first loads the stored settings
 * (or the job's defaults) into the fields through FillDLDataForJob, then reads the device itself
 * in FillDLProperties. View and SaveData both pass ValidData first; SaveData inserts or updates
 * the record using the install and removal dates last read from the device, then asks the optional
 * frmLogger window to refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DB.Client;
using DL6.DataStruct;
using DL6.DBObj;
using DL6.Err;
using System.Threading;
using System.Globalization;
using DL6_USB;

namespace DL6
{
    public partial class frmDownload : Form
    {
        #region Instance Variables
        /// <summary>
        /// Created in initWindow before any lookup; FillDLDataForJob skips its work while loggerDB
        /// is null.
        /// </summary>
        private JobConnection jobDB;
        private LoggerConnection loggerDB;
        private ObjectDB objDB;
        /// <summary>
        /// Optional owning list window; it stays null with the one-argument constructor, and then
        /// SaveData and RefreshLoggers skip the refresh.
        /// </summary>
        private frmLogger loggerWin = null;

        private int jobid = 0;
        /// <summary>
        /// Loaded once from jobid; its install and removal dates become the usage period for a
        /// serial with no stored record.
        /// </summary>
        private Job job = null;

        /// <summary>
        /// Replaced on every FindDevices call and holds every attached device, while ddlSerial
        /// shows only the ones not yet saved to the job.
        /// </summary>
        public dl6_device_collection loggers;       // collection of loggers that the system found
	
        public  DataLoggerUtils loggerUtils = new DataLoggerUtils();
        /// <summary>
        /// Set by FillDLDataForJob on every serial change; a DataLoggerID of 0 makes SaveData
        /// insert instead of update.
        /// </summary>
        private DataLogger logger = null;       // object representing current selected logger
        /// <summary>
        /// Current culture's format, used both for the picker patterns and for the clock labels.
        /// </summary>
        private DateTimeFormatInfo dateTimeFormat = null;
        /// <summary>
        /// Text read from the device by FillDLProperties and parsed again by SaveData, so it must
        /// belong to the serial being saved; an empty value makes DateTime.Parse throw, which
        /// SaveData logs before returning false.
        /// </summary>
        private string installDt = "";
        private string removeDt = "";
        #endregion

        #region Form Events
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jId">the selected job's ID</param>
        public frmDownload(int jId, frmLogger l)
        {
            // Must run before initWindow, which sets fonts, handlers and items on the designer's
            // controls.
            InitializeComponent();
            loggerWin = l;
            initWindow(jId);
        }

        public frmDownload(int jId)
        {
            InitializeComponent();
            initWindow(jId);
        }

        /// <summary>
        /// Loads the current job's name into the window's header.
        /// </summary>
        /// <param name="jId"></param>
        private void initWindow(int jId)
        {
            try
            {
                jobDB = new JobConnection();
                loggerDB = new LoggerConnection();
                objDB = new ObjectDB();

                jobid = jId;
                job = jobDB.GetJobInfo(jobid);
                string name = job.Desc;

                // The size Justify.size returns for the job name and lblJob replaces the
                // designer's 20.25-point font.
                float size = Justify.size(name, "Microsoft Sans Serif", 20.25f, lblJob);
                lblJob.Font = new Font("Microsoft Sans Serif", size);
                lblJob.Text = name;

                // add required events method
                txtDownloadExistingWattage.KeyPress += new KeyPressEventHandler(txtNum_KeyPress);
                txtDownloadRetrofitWattage.KeyPress += new KeyPressEventHandler(txtNum_KeyPress);
                txtMin.KeyPress += new KeyPressEventHandler(txtNum_KeyPress);
                txtHour.KeyPress += new KeyPressEventHandler(txtNum_KeyPress);
                txtDay.KeyPress += new KeyPressEventHandler(txtNum_KeyPress);

                // The pickers use the current culture's short date and time patterns, which
                // replace the fixed pattern set in the designer.
                dateTimeFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                dtEndUsing.CustomFormat = dateTimeFormat.ShortDatePattern + " " + dateTimeFormat.ShortTimePattern;
                dtStartUsing.CustomFormat = dateTimeFormat.ShortDatePattern + " " + dateTimeFormat.ShortTimePattern;

                // FindDevices runs last because it needs loggerDB and jobid set above; the area
                // and delay lists are filled before any serial can be selected.
                FillAreaType();
                FillDelay();
                FindDevices();

                ToolTip tt = new ToolTip();
                tt.SetToolTip(ddlSerial, "Lists the serials of the attached loggers.  Select one to download.");
                tt.SetToolTip(lnkFindDevices, "Checks for new attached loggers.");
                tt.SetToolTip(dtStartUsing, "Date and time that begins the period the report should cover.");
                tt.SetToolTip(dtEndUsing, "Date and time that ends the period the report should cover.");
                tt.SetToolTip(txtDownloadRoomLocation, "The logger room location.  Will be loaded if the serial number's logger exists in the job, and saved if entered for a new logger.");
                tt.SetToolTip(ddlArea, "The logger area type.  Will be loaded if the serial number's logger exists in the job, and saved if entered for a new logger.");
                tt.SetToolTip(ddlDownloadDelay, "The delay.");
                tt.SetToolTip(txtDownloadExistingWattage, "Wattage. Numeric only.");
                tt.SetToolTip(txtDownloadRetrofitWattage, "Wattage. Numeric only.");
                tt.SetToolTip(radAdd, "Which direction to shift the time:  add for later, subtract for earlier.");
                tt.SetToolTip(radSub, "Which direction to shift the time:  add for later, subtract for earlier.");
                tt.SetToolTip(txtDay, "Number of days to shift the logger's time.");
                tt.SetToolTip(btnView, "Look at the data on the selected logger.");
                tt.SetToolTip(btnClose, "Exit this window.");
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the window still opens with whatever was loaded
                // before the error.
                ErrorLog.LogErr(ex);
            }
        }

        public void frmDownload_Load(object o, EventArgs e)
        {
            // move to center of working area
            int left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // Integer division centres the form; for a 1920-pixel-wide working area and a
            // 737-pixel form, left is (1920 - 737) / 2 = 591.
            int top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = left;
            this.Top = top;
        }

        #endregion

        #region Data Access Methods
        private void FillAreaType()
        {
            try
            {
                List<AreaType> list = objDB.GetAreaTypes();

                foreach (AreaType myAreaType in list)
                    ddlArea.Items.Add(new ListItem(myAreaType.ID, myAreaType.Name));

                // Selects the first area by default so ddlArea.Text is not empty for validation.
                if (list.Count > 0)
                    ddlArea.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void FillDelay()
        {
            // The items are ints; SaveData reads the choice back with SelectedItem.ToString and
            // int.Parse.
            ddlDownloadDelay.Items.Add(2);
            ddlDownloadDelay.Items.Add(5);
            ddlDownloadDelay.Items.Add(10);
            ddlDownloadDelay.Items.Add(20);
            // On a drop-down list, setting Text selects the item with matching text, so 10 is the
            // starting delay.
            ddlDownloadDelay.Text = "10";
        }
        #endregion

        #region GUI Events
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Redisplays all connected devices.
        /// </summary>
        private void lnkFindDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FindDevices();
        }

        /// <summary>
        /// Uses the logger utilities to discover all connected devices
        /// and displays the serial number of each device not yet saved to the job in ddlSerial
        /// </summary>
        public void FindDevices()
        {
            try
            {
                ddlSerial.Items.Clear();
                loggers = loggerUtils.FindDevices();
                List<string> savedLoggers = loggerDB.GetSavedLoggers(jobid);

                foreach (dl6_device l in loggers)
                {
                    // Serials already saved for this job are skipped; with three loggers attached
                    // and one saved, two are listed and the label reads "Found 2 Devices".
                    if (!savedLoggers.Contains(l.deviceSN))
                        ddlSerial.Items.Add(l.deviceSN);
                }

                lblNumDevices.Text = "Found " + ddlSerial.Items.Count.ToString() + " Devices";
                // No serial is preselected, so the details stay blank until the user picks one.
                if (ddlSerial.Items.Count > 0)
                    ddlSerial.SelectedIndex = -1;

                // View stays off until a selection is made and the fields pass ValidateData.
                btnView.Enabled = false;
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        /// <summary>
        /// Gets the device's information by serial number and fills the appropriate label fields.
        /// </summary>
        /// <param name="serialNumber">the selected device's serial number</param>
        private void FillDLProperties(string serialNumber)
        {
            try
            {
                string DLDateTime = "";
                string systemDateTime = "";
                string timeDifference = "";
                string voltage = "";
                string status = "";

                // An empty serial, as after a cleared selection, skips every device read, so the
                // clock, voltage and status labels are blanked while the install and removal
                // labels keep installDt and removeDt from the last read.
                if (serialNumber != "")
                {
                    DateTime dlDate;
                    // When the clock cannot be read the label shows "Error" and dlDate is
                    // DateTime.MinValue, which the difference below is then computed from.
                    if (SerialDate(serialNumber, out dlDate))
                        DLDateTime = dlDate.ToString(dateTimeFormat);
                    else
                        DLDateTime = "Error";

                    DateTime sysDate = System.DateTime.Now;
                    systemDateTime = sysDate.ToString(dateTimeFormat);

                    // Logger time minus system time, so a positive span means the logger clock is
                    // ahead; logger 10:05:30 against system 10:00:00 shows "5 Minutes, 30
                    // Seconds".
                    TimeSpan ts = dlDate.Subtract(sysDate);
                    timeDifference = ParseTimeDifferenceString(ts);

                    double batteryVoltage = loggerUtils.ReadBatteryVoltage(serialNumber);
                    // The "#.##" pattern rounds to two decimals and drops trailing zeros: 3.456
                    // gives "3.46" and 3.5 gives "3.5".
                    voltage = String.Format("{0:#.##}", batteryVoltage);
                    status = GetLoggerBatteryStatus(batteryVoltage);

                    bool ok = true;
                    installDt = loggerUtils.ReadInstallDate(serialNumber);
                    removeDt = loggerUtils.ReadRemovalDate(serialNumber);
                    // Parsed with the current culture; text that does not parse throws, which
                    // skips the label updates below and is logged.
                    DateTime temp = DateTime.Parse(installDt);
                    // The install date must not be earlier than the start picker; only when it
                    // passes is the removal date checked.
                    if (temp < dtStartUsing.Value)
                        ok = false;
                    else
                    {
                        temp = DateTime.Parse(removeDt);
                        // The removal date is checked against the chosen end day at 23:59. For
                        // example, an end of 3/14 5:00 PM gives a limit of 3/14 11:59 PM.
                        if (temp > dtEndUsing.Value.Date.AddHours(23).AddMinutes(59))
                            ok = false;
                    }

                    // This is only a warning; the fields keep their values and SaveData does not
                    // repeat this range check.
                    if (!ok)
                        MessageBox.Show("Date range exceeds used dates");

                }
                lblDLDateTime.Text = DLDateTime;
                lblSystemDateTime.Text = systemDateTime;
                lblTimeDifference.Text = timeDifference;
                lblVoltage.Text = voltage;
                lblStatus.Text = status;
                lblInstalledDate.Text = installDt;
                lblRemovedDate.Text = removeDt;

            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private bool SerialDate(string sn, out DateTime dt)
        {
            // Returns false with DateTime.MinValue when the text from ReadLoggerTime does not
            // parse under the current culture.
            bool ok = false;
            DateTime date = DateTime.MinValue;
            string temp = loggerUtils.ReadLoggerTime(sn);
            if (DateTime.TryParse(temp, out date))
                ok = true;

            dt = date;
            return ok;
        }

        /// <summary>
        /// Gets the logger's status answer based on its battery's voltage.
        /// </summary>
        /// <param name="voltage">the logger's battery voltage</param>
        /// <returns>the logger's status message based on its battery voltage</returns>
        private string GetLoggerBatteryStatus(double voltage)
        {
            string status = "";
            // 3.25 gives "OK", 3.1 gives the early warning, and 3.0 or lower means replace now;
            // 3.2 falls in the warning band and 3.0 in the lower one.
            if (voltage > 3.0 && voltage <= 3.2)
                status = "Battery will need replacement soon!";
            else if (voltage <= 3.0)
                status = "Battery needs to be replaced!";
            else
                status = "OK";
            return status;
        }

        private string ParseTimeDifferenceString(TimeSpan difference)
        {
            StringBuilder sb = new StringBuilder();
            string s = "";

            // if the timespan is under 1 second, display 0
            // anything under 0 displayed in seconds is inaccurate due to clock speeds
            // ( the two time readings are stamped before and after the transmission, so
            // the transmission precision doesn't count either)
            //      but a few hundred milliseconds is reasonable
            try
            {
                // Spans strictly between -1 and 1 second return "0 Seconds".
                if (difference.TotalSeconds >= 1 || difference.TotalSeconds <= -1)
                {
                    // A negative TimeSpan prints with a leading minus, which supplies the sign
                    // once; its parts are negative as well, hence Math.Abs below.
                    if (difference.ToString().StartsWith("-"))
                        sb.Append("-");

                    // Zero parts are left out: a span of -1 day, 2 hours, 0 minutes and 5 seconds
                    // gives "-1 Days, 2 Hours, 5 Seconds".
                    if (difference.Days != 0)
                    {
                        sb.Append(Math.Abs(difference.Days));
                        sb.Append(" Days, ");
                    }
                    if (difference.Hours != 0)
                    {
                        sb.Append(Math.Abs(difference.Hours));
                        sb.Append(" Hours, ");
                    }
                    if (difference.Minutes != 0)
                    {
                        sb.Append(Math.Abs(difference.Minutes));
                        sb.Append(" Minutes, ");
                    }
                    if (difference.Seconds != 0)
                    {
                        sb.Append(Math.Abs(difference.Seconds));
                        sb.Append(" Seconds");
                    }

                    s = sb.ToString();
                    // When the seconds are zero the text ends in ", ", which is trimmed: 1 hour 30
                    // minutes gives "1 Hours, 30 Minutes".
                    if(s.EndsWith(", "))
                        s=s.TrimEnd(new char[] { ',', ' ' });
                }
                else
                    return "0 Seconds";
            }
            catch (Exception ex)
            {
                // The exception message becomes the text shown in the time difference label.
                s = ex.Message;
                ErrorLog.LogErr(ex);
            }

            return s;
        }
        #endregion

        /// <summary>
        /// Called when user changes the serial number.
        /// </summary>
        private void ddlSerial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The whole form is disabled while the device is queried so no input can act on a
            // half-loaded logger.
            this.Enabled = false;
            // The View state set here is replaced by ValidateData, which FillDLDataForJob calls at
            // its end.
            if (ddlSerial.SelectedIndex > -1)
                btnView.Enabled = true;
            else
                btnView.Enabled = false;

            // fill the info based on the selected job and serial number
            FillDLDataForJob(jobid, ddlSerial.Text);
            // Lets the stored values just loaded repaint before the slower device reads.
            Application.DoEvents();
            // Runs after FillDLDataForJob because it checks the device's install and removal dates
            // against the pickers that call has just set.
            FillDLProperties(ddlSerial.Text);

            this.Enabled = true;
        }

        /// <summary>
        /// Backspace passes untouched; any other key is kept only when Valid.IntNum accepts it,
        /// otherwise Handled drops it.
        /// </summary>
        private void txtNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // get the key pressed
            if (e.KeyChar != (char)Keys.Back)
            {
                string key = e.KeyChar.ToString();

                // if the key pressed was numeric, allow it.  Else ignore it.
                if (Valid.IntNum(key))
                    e.KeyChar = key[0];
                else
                    e.Handled = true;
            }
        }

        #region Data Management

        /// <summary>
        /// Reads the logger's local info. If the logger does not exist in the system,
        /// the job's installation and removal dates are used.
        /// </summary>
        /// <param name="jobID">the current job's ID</param>
        /// <param name="serialNumber">the device's serial number</param>
        private void FillDLDataForJob(int jobID, string serialNumber)
        {
            try
            {
                if (loggerDB != null)
                {
                    // Null means this job has no stored record for the serial.
                    logger = loggerDB.GetDataLoggerInfo(jobID, serialNumber);
                    if (logger == null)
                    {
                        // logger doesn't exist in the table yet
                        logger = new DataLogger();
                        
                        //default to the job's install and removal dates
                        logger.StartUsing = job.DateInstalled;
                        logger.EndUsing = job.DateRemoved;

                        // No warning for an empty serial, which occurs when the selection is
                        // cleared after a save.
                        if(serialNumber!="")
                            MessageBox.Show("Logger is not in this job.  Please add all needed data for it.", "Warning", MessageBoxButtons.OK);
                    }

                    txtDownloadRoomLocation.Text = logger.RoomLocation;
                    // The area is matched by the stored type's ID rather than its name.
                    SelectCombo.SelectValue(ddlArea, logger.AreaType.ID);
                    ddlDownloadDelay.Text = logger.Delay.ToString();
                    txtDownloadExistingWattage.Text = logger.ExistingWattage.ToString();
                    txtDownloadRetrofitWattage.Text = logger.RetrofitWattage.ToString();
                    dtStartUsing.Value = logger.StartUsing.Value;
                    dtEndUsing.Value = logger.EndUsing.Value;
                    radAdd.Checked = logger.ShiftAdd;
                    // Exactly one of the two buttons is checked, set from the stored ShiftAdd
                    // flag.
                    radSub.Checked = !logger.ShiftAdd;

                    txtDay.Text = logger.ShiftDays.ToString();
                    txtHour.Text = logger.ShiftHours.ToString();
                    txtMin.Text = logger.ShiftMinutes.ToString();
                }

                // Runs even when loggerDB is null, so View always reflects the current field
                // contents.
                ValidateData();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }
        #endregion

        #region Public Methods

        #region GUI Gets Data
        /// <summary>
        /// Performs a first layer validation for valid data.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            int exWatt = 0, retWatt = 0;

            this.Enabled = false;
            // ValidData shows its own message for the first bad field; the parsed wattages are not
            // used here.
            if (ValidData(out exWatt, out retWatt))
            {
                DateTime d;
                // Reading the clock again confirms the logger still answers before the data window
                // opens.
                if (!SerialDate(ddlSerial.Text, out d))
                    MessageBox.Show("Could not read the date on " + ddlSerial.Text);
                else
                {
                    frmDownloadData dd = new frmDownloadData(jobid, ddlSerial.Text, false, this);
                    // Show is skipped when the new window is already disposed after construction.
                    if (!dd.IsDisposed)
                        dd.Show();
                }
            }
            // Re-enabled whether or not the data window opened.
            this.Enabled = true;
        }

        /// <summary>
        /// Saves the changed values to the logger table.
        /// </summary>
        public bool SaveData()
        {
            // True only after the insert or update call returns without an exception.
            bool success = false;
            try
            {
                int exWatt = 0, retWatt = 0;
                // Captured first because clearing the selection below empties ddlSerial.Text, and
                // the owner refresh still needs the serial.
                string serial = ddlSerial.Text;
                
                if (ValidData(out exWatt, out retWatt))
                {
                    DateTime d;
                    if (!SerialDate(ddlSerial.Text, out d))
                        MessageBox.Show("Could not read the date on " + ddlSerial.Text);
                    else
                    {
                        // if logger exists in table, update.  else, add
                        if (logger == null || logger.DataLoggerID == 0)
                            loggerDB.InsertLogger(jobid,
                                ddlSerial.Text,
                                txtDownloadRoomLocation.Text,
                                SelectCombo.SelectedValue(ddlArea), 
                                int.Parse(ddlDownloadDelay.SelectedItem.ToString()), 
                                exWatt, 
                                retWatt, 
                                DateTime.Parse(installDt), 
                                DateTime.Parse(removeDt), 
                                int.Parse(txtDay.Text), 
                                int.Parse(txtHour.Text), 
                                int.Parse(txtMin.Text),
                                radAdd.Checked,
                                dtStartUsing.Value,
                                dtEndUsing.Value
                            );
                        else
                            loggerDB.SaveDataLoggerInfo(logger.DataLoggerID, 
                                txtDownloadRoomLocation.Text, 
                                SelectCombo.SelectedValue(ddlArea), 
                                int.Parse(ddlDownloadDelay.SelectedItem.ToString()), 
                                exWatt, 
                                retWatt, 
                                DateTime.Parse(installDt), 
                                DateTime.Parse(removeDt), 
                                int.Parse(txtDay.Text), 
                                int.Parse(txtHour.Text), 
                                int.Parse(txtMin.Text),
                                radAdd.Checked,                                
                                dtStartUsing.Value,
                                dtEndUsing.Value
                            );

                        // Clearing the selection raises SelectedIndexChanged, which reloads the
                        // fields for an empty serial; the logger window keeps the saved one.
                        ddlSerial.SelectedIndex = -1;
                        success = true;
                    }
                }
                
                // The owner refresh runs even when validation or the clock read fails, using the
                // captured serial.
                if(this.loggerWin!=null)
                    this.loggerWin.RefreshData(serial);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
            return success;
        }

        /// <summary>
        /// Refreshes the logger frmLogger window.
        /// </summary>
        public void RefreshLoggers(string sn)
        {
            // Does nothing when the form was opened without an owning frmLogger.
            if(this.loggerWin!=null)
                loggerWin.RefreshData(sn);
        }
        #endregion

        #region Validation
        /// <summary>
        /// Unlike ValidateData, this reports the first problem to the user and hands back both
        /// parsed wattages.
        /// </summary>
        private bool ValidData(out int w, out int r)
        {
            // r is set first because an out parameter must be assigned on every return path; w is
            // always set by the first TryParse.
            r = 0;
            // valid wattages
            if (!int.TryParse(txtDownloadExistingWattage.Text, out w))
            {
                MessageBox.Show("Invalid existing wattage");
                return false;
            }
            else if (!int.TryParse(txtDownloadRetrofitWattage.Text, out r))
            {
                MessageBox.Show("Invalid retrofit wattage");
                return false;
            }
            else if (txtDownloadRoomLocation.Text == "")
            {
                MessageBox.Show("Please give room location");
                return false;
            }
            else if (ddlArea.Text == "")
            {
                MessageBox.Show("Please give area type");
                return false;
            }
            return true;
        }
        #endregion

        #region Enable View
        /// <summary>
        /// Disables View if fields are invalid
        /// </summary>
        private void ValidateData()
        {
            // Same four checks as ValidData, in the same order and stopping at the first failure,
            // but silent: the only effect is enabling or disabling View.
            bool isValid = true;
            int i;
            int d = 0;

            if (!int.TryParse(txtDownloadExistingWattage.Text, out i))
                isValid = false;
            else if (!int.TryParse(txtDownloadRetrofitWattage.Text, out d))
                isValid = false;
            else if (txtDownloadRoomLocation.Text == "")
                isValid = false;
            else if (ddlArea.Text == "")
                isValid = false;

            btnView.Enabled = isValid;
        }
        #endregion


        #endregion


        private void cbDisplayAllLoggers_CheckedChanged(object sender, EventArgs e)
        {
            // Rescans attached devices, the same as the Find Devices link.
            this.FindDevices();
        }

        private void txtDownloadRoomLocation_TextChanged(object sender, EventArgs e)
        {
            // Every edit reruns ValidateData, so View follows the fields as they change.
            ValidateData();
        }

        private void ddlArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateData();
        }

        private void txtDownloadExistingWattage_TextChanged(object sender, EventArgs e)
        {
            ValidateData();
        }

        private void ddlDownloadDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateData();
        }

        private void txtDownloadRetrofitWattage_TextChanged(object sender, EventArgs e)
        {
            ValidateData();
        }
    }
}
