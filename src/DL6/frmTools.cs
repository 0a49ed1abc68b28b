/*
 * A tools menu window that creates its buttons, adds tooltips and then centres itself on load.
 * Each button opens another form with Show, so the menu stays usable and repeated clicks open
 * further independent instances.
 */
using System;
using System.Windows.Forms;
using DB.ServerAdmin;

namespace DL6
{
    public partial class frmTools : Form
    {
        public frmTools()
        {
            InitializeComponent();
            // Created after InitializeComponent, since the buttons it targets do not exist before
            // that call.
            ToolTip tips = new ToolTip();
            tips.SetToolTip(btnArea, "Maintain your customized area types");
            tips.SetToolTip(btnBuilding, "Maintain your customized building types");
            tips.SetToolTip(btnTime, "Utilities for working with the loggers.");
            tips.SetToolTip(btnURates, "Maintain your customized utility rates.");
            tips.SetToolTip(btnClose, "Exit this window");
        }

        /// <summary>
        /// The form is centred on the primary screen's working area.
        /// </summary>
        private void frmTools_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            int formX = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // For example, a 1040 high working area and a 305 high form give (1040 - 305) / 2 =
            // 367 for Top.
            int formY = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = formX;
            this.Top = formY;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is also the form's CancelButton, so pressing Esc runs this same handler.
            Close();
        }

        private void btnURates_Click(object sender, EventArgs e)
        {
            frmURates frm = new frmURates();
            // Show is modeless and returns at once; nothing here waits for or tracks the opened
            // form.
            frm.Show();
        }

        private void btnBuilding_Click(object sender, EventArgs e)
        {
            frmBuilding frm = new frmBuilding();
            frm.Show();
        }

        private void btnArea_Click(object sender, EventArgs e)
        {
            frmArea frm = new frmArea();
            frm.Show();
        }

        private void btnTime_Click(object sender, EventArgs e)
        {
            frmUtilities utl = new frmUtilities();
            utl.Show();
        }
    }
}
