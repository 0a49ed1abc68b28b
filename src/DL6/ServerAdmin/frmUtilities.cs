/*
 * Lists the attached data loggers, showing each one's serial, clock, the PC's clock and battery
 * voltage, and lets several be selected to have their clocks set or their records erased.
 * ReadLoggers rebuilds the list from DataLoggerUtils.FindDevices and is called at construction, on
 * Refresh and after each set or erase. SelectedSerials recovers serials from the text of the
 * selected lines, so the line format built in ReadLoggers and that parsing must agree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DL6.Err;
using DL6_USB;

namespace DB.ServerAdmin
{
    /// <summary>
    /// The attached loggers, each with its clock beside the PC's and its battery; sets the
    /// selected loggers' clocks to the PC's and erases their records.
    /// </summary>
    public partial class frmUtilities : Form
    {
        private DataLoggerUtils loggerUtils = new DataLoggerUtils();

        public frmUtilities()
        {
            InitializeComponent();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(lstLoggers, "The attached loggers: clock, the PC's clock and battery voltage.");
            tips.SetToolTip(btnSetTime, "Set the selected loggers' clocks to the PC's time and date.");
            tips.SetToolTip(btnErase, "Erase the records of the selected loggers.");
            tips.SetToolTip(btnRefresh, "Read the attached loggers again.");
            tips.SetToolTip(btnClose, "Exit this window.");
            // Runs in the constructor, so every attached device is queried before the window
            // appears.
            ReadLoggers();
        }

        private void frmUtilities_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Each line begins with the serial followed by spaces; the PC time is read as each line is
        /// built, and the voltage is shown to two decimals, so 3.6 appears as 3.60.
        /// </summary>
        private void ReadLoggers()
        {
            try
            {
                lstLoggers.Items.Clear();
                foreach (dl6_device d in loggerUtils.FindDevices())
                {
                    string clock = loggerUtils.ReadLoggerTime(d.deviceSN);
                    double volts = loggerUtils.ReadBatteryVoltage(d.deviceSN);
                    lstLoggers.Items.Add(d.deviceSN + "    logger " + clock + "    PC " + DateTime.Now + "    battery " + String.Format("{0:0.00}", volts) + " V");
                }
                // The count comes from the list itself, so it reads zero when no devices are
                // found.
                lblCount.Text = "Found " + lstLoggers.Items.Count + " loggers";
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReadLoggers();
        }

        /// <summary>
        /// Takes the text before the first space of each selected line, which is the serial
        /// ReadLoggers put first.
        /// </summary>
        private List<string> SelectedSerials()
        {
            List<string> serials = new List<string>();
            foreach (object item in lstLoggers.SelectedItems)
                serials.Add(item.ToString().Split(' ')[0]);
            return serials;
        }

        private void btnSetTime_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> serials = SelectedSerials();
                if (serials.Count == 0)
                {
                    MessageBox.Show("Select the loggers to set.");
                    return;
                }
                // Each logger is given DateTime.Now at its own call; a refusal shows a message and
                // the loop goes on to the remaining loggers.
                foreach (string sn in serials)
                    if (!loggerUtils.SetLoggerTime(sn, DateTime.Now))
                        MessageBox.Show("Logger " + sn + " did not take the time.");
                // Rebuilding the list shows the new clocks and clears the selection.
                ReadLoggers();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> serials = SelectedSerials();
                if (serials.Count == 0)
                {
                    MessageBox.Show("Select the loggers to erase.");
                    return;
                }
                // The confirmation comes after the empty-selection check and before any logger is
                // touched; any answer but Yes cancels every erasure.
                if (MessageBox.Show("Are you sure you want to erase the records of the selected loggers?", "Confirm", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
                foreach (string sn in serials)
                    if (!loggerUtils.EraseLogger(sn))
                        MessageBox.Show("Logger " + sn + " was not erased.");
                ReadLoggers();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
