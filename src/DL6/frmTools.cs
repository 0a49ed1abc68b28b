using System;
using System.Windows.Forms;
using System.Web;
using DB.ServerAdmin;
using DL6.Upload;

namespace DL6
{
    public partial class frmTools : Form
    {
        public frmTools()
        {
            InitializeComponent();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(btnArea, "Maintain your customized area types");
            tips.SetToolTip(btnBuilding, "Maintain your customized building types");
            tips.SetToolTip(btnTime, "Utilities for working with the loggers.");
            tips.SetToolTip(btnURates, "Maintain your customized utility rates.");
            tips.SetToolTip(btnClose, "Exit this window");
        }

        /// <summary>
        /// The form is centred on the primary screen's working area. Example: a form 741 wide in a
        /// working area 1920 wide gets Left = (1920 - 741) / 2 = 589.
        /// </summary>
        private void frmTools_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            int formX = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            int formY = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = formX;
            this.Top = formY;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each click creates a new modeless window, so repeated clicks open more instances. This
        /// form does not track or close them.
        /// </summary>
        private void btnURates_Click(object sender, EventArgs e)
        {
            frmURates lqu = new frmURates();
            lqu.Show();
        }

        private void btnBuilding_Click(object sender, EventArgs e)
        {
            frmBuilding lqu = new frmBuilding();
            lqu.Show();
        }

        private void btnArea_Click(object sender, EventArgs e)
        {
            frmArea lqu = new frmArea();
            lqu.Show();
        }

        private void btnTime_Click(object sender, EventArgs e)
        {
            frmUtilities utl = new frmUtilities();
            utl.Show();
        }
    }
}
