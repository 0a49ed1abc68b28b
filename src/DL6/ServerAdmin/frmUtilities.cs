using System;
using System.Windows.Forms;

using DL6.Err;
using DL6_USB;

namespace DB.ServerAdmin
{
    /// <summary>
    /// The attached loggers, each with its clock beside the PC's and its battery.
    /// </summary>
    public partial class frmUtilities : Form
    {
        private DataLoggerUtils loggerUtils = new DataLoggerUtils();

        public frmUtilities()
        {
            InitializeComponent();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(lstLoggers, "The attached loggers: clock, the PC's clock and battery voltage.");
            tips.SetToolTip(btnRefresh, "Read the attached loggers again.");
            tips.SetToolTip(btnClose, "Exit this window.");
            ReadLoggers();
        }

        private void frmUtilities_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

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

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
