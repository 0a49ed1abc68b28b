/*
 * A window that imports jobs and loggers from a chosen .mdb file into the program's database. The
 * user picks the file in a file dialog, opened by Browse or by any keypress in the source box.
 * Import then runs DL6.DB.Import on the UI thread, reporting progress into two progress bars and a
 * message list. After confirmation, Stop sets a flag on that running import. When the import ends,
 * the main window's job list is refreshed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DL6.DB;
using DL6.Err;

namespace DL6
{
    public class frmImport : Form
    {
    	Button btnClose;
    	Label lblSource;
    	TextBox txtSource;
    	Button btnFile;
    	Button btnImport;
        Label lblLoad;
        Label lblTitle;
    	ProgressBar barJobs;
        ProgressBar barLoggers;
        Label lblJobs;
        Label lblLogger;
        ListBox lstMsg;
        Button btnStop;
        
        /// <summary>
        /// Set only by the constructor that takes frmmain; the parameterless constructor leaves it
        /// null.
        /// </summary>
        frmMain main;
        /// <summary>
        /// The import in progress, whose stop flag btnStop sets.
        /// </summary>
        Import imp;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmImport));
            this.btnClose = new Button();
            this.lblSource = new Label();
            this.txtSource = new TextBox();
            this.btnFile = new Button();
            this.btnImport = new Button();
            this.lblLoad = new Label();
            this.lblTitle = new Label();
            this.barJobs = new ProgressBar();
            this.barLoggers = new ProgressBar();
            this.lblJobs = new Label();
            this.lblLogger = new Label();
            this.lstMsg = new ListBox();
            this.btnStop = new Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(321, 187);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(50, 23);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new Point(27, 60);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new Size(41, 13);
            this.lblSource.TabIndex = 20;
            this.lblSource.Text = "Source";
            // 
            // txtSource
            // 
            this.txtSource.Location = new Point(69, 60);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new Size(222, 20);
            this.txtSource.TabIndex = 21;
            // 
            // btnFile
            // 
            this.btnFile.Location = new Point(297, 56);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new Size(54, 26);
            this.btnFile.TabIndex = 22;
            this.btnFile.Text = "&Browse";
            this.btnFile.TextAlign = ContentAlignment.TopCenter;
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new EventHandler(this.btnFile_Click);
            // 
            // btnImport
            // 
            this.btnImport.DialogResult = DialogResult.Cancel;
            this.btnImport.Enabled = false;
            this.btnImport.Location = new Point(149, 187);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(50, 23);
            this.btnImport.TabIndex = 23;
            this.btnImport.Text = "&Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // lblLoad
            // 
            this.lblLoad.AutoSize = true;
            this.lblLoad.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblLoad.Location = new Point(357, 65);
            this.lblLoad.Name = "lblLoad";
            this.lblLoad.Size = new Size(153, 13);
            this.lblLoad.TabIndex = 24;
            this.lblLoad.Text = "Select a database to load";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = SystemColors.ControlText;
            this.lblTitle.Location = new Point(30, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(160, 24);
            this.lblTitle.TabIndex = 25;
            this.lblTitle.Text = "Import Database";
            // 
            // barJobs
            // 
            this.barJobs.Enabled = false;
            this.barJobs.Location = new Point(34, 107);
            this.barJobs.Name = "barJobs";
            this.barJobs.Size = new Size(553, 23);
            this.barJobs.TabIndex = 82;
            // 
            // barLoggers
            // 
            this.barLoggers.Enabled = false;
            this.barLoggers.Location = new Point(34, 149);
            this.barLoggers.Name = "barLoggers";
            this.barLoggers.Size = new Size(553, 23);
            this.barLoggers.TabIndex = 83;
            // 
            // lblJobs
            // 
            this.lblJobs.AutoSize = true;
            this.lblJobs.Location = new Point(33, 91);
            this.lblJobs.Name = "lblJobs";
            this.lblJobs.Size = new Size(29, 13);
            this.lblJobs.TabIndex = 84;
            this.lblJobs.Text = "Jobs";
            // 
            // lblLogger
            // 
            this.lblLogger.AutoSize = true;
            this.lblLogger.Location = new Point(33, 133);
            this.lblLogger.Name = "lblLogger";
            this.lblLogger.Size = new Size(45, 13);
            this.lblLogger.TabIndex = 85;
            this.lblLogger.Text = "Loggers";
            // 
            // lstMsg
            // 
            this.lstMsg.FormattingEnabled = true;
            this.lstMsg.Location = new Point(36, 238);
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Size = new Size(551, 303);
            this.lstMsg.TabIndex = 86;
            // 
            // btnStop
            // 
            this.btnStop.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.ForeColor = SystemColors.ActiveCaption;
            this.btnStop.Location = new Point(227, 187);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.TabIndex = 87;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // frmImport
            // 
            this.AcceptButton = this.btnImport;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(620, 569);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.lstMsg);
            this.Controls.Add(this.lblLogger);
            this.Controls.Add(this.lblJobs);
            this.Controls.Add(this.barLoggers);
            this.Controls.Add(this.barJobs);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblLoad);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.btnClose);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImport";
            this.Text = "Import";
            this.Load += new EventHandler(this.frmImport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmImport(frmMain frmmain)
        {
            InitializeComponent();
            main = frmmain;
            LoadWindow();
        }

        public frmImport()
        {
            InitializeComponent();
            LoadWindow();
        }

        /// <summary>
        /// Hooks the key handler and the tooltips; any exception here is logged rather than shown.
        /// </summary>
        private void LoadWindow()
        {
            try
            {
                txtSource.KeyPress +=
                    new KeyPressEventHandler(txtSource_KeyPress);
    
                ToolTip ttDialog = new ToolTip();
                ttDialog.SetToolTip(this.txtSource, "Enter the file location of the database");
                ttDialog.SetToolTip(this.btnClose, "Exit this window");
                ttDialog.SetToolTip(this.btnFile, "Locate file.");
                ttDialog.SetToolTip(this.btnStop, "Cancel the import in progress");
                ttDialog.SetToolTip(this.btnImport, "Import the selected file");
                ttDialog.SetToolTip(this.barLoggers, "Progress in importing loggers for this project.");
                ttDialog.SetToolTip(this.barJobs, "Progress in importing projects."); 
                ttDialog.SetToolTip(this.lstMsg, "Messages about the progress."); 

            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }	
        }

        /// <summary>
		/// Event triggered on form load.  Centers window on the user's screen.
		/// </summary>
		public void frmImport_Load(Object o, EventArgs e)
		{
			// Retrieve the work area size.
			
            int x = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            int y = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
			this.Left = x;
			this.Top  = y;
		}

        #region Buttons
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSource_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters never reach the box; the file dialog opens instead.
            e.Handled = true;
            PopupForFile();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            PopupForFile();
        }
        #endregion

        private void PopupForFile()
        {
            OpenFileDialog diagOpen = new OpenFileDialog();
            diagOpen.AddExtension = true;
            diagOpen.DefaultExt = "mdb";
            diagOpen.InitialDirectory = Upload.Upload.oldDataLoc;
            diagOpen.Filter = "Access DB (*.mdb)|*.mdb|All files (*.*)|*.*";

            // The dialog result is not checked: on cancel FileName is empty, so the box is cleared
            // and Import is still enabled, and btnImport_Click then rejects the empty path with a
            // message.
            diagOpen.ShowDialog();

            txtSource.Text = diagOpen.FileName;
            btnImport.Enabled = true;
         }

		private void btnImport_Click(object sender, EventArgs e)
		{
            // Controls are locked before validation and unlocked at the end whatever the outcome,
            // so an empty or missing file still re-enables Import and Close.
            btnImport.Enabled = false;
            btnClose.Enabled = false;
            btnStop.Visible = true;
            	
            string file = txtSource.Text;
			if (file == "")
				MessageBox.Show("Must give file.");
			else
				if (!File.Exists(file))
				    MessageBox.Show("Bad File");						
				else
				{
                    bool status = false;                    
                    lblLoad.Text = "Loading";
                    // Lets the "Loading" text paint before the long import starts.
                    Application.DoEvents(); 
                    imp = new DL6.DB.Import(file);
                    // True means the import completed; on false, the stop flag tells a
                    // cancellation apart from an error.
                    status = imp.ImportDB(barJobs, barLoggers, lstMsg);
                    if (status)
                        lblLoad.Text = "Complete";
                    else if (imp.stop)
                         lblLoad.Text = "Canceled";
                    else
                         lblLoad.Text = "error in loading";

                    // The source box is cleared and the main job list refreshed after any
                    // attempted import, successful or not.
                    txtSource.Text = "";
                    main.RefreshJobList();
                  }
            btnImport.Enabled = true;
            btnClose.Enabled = true;
            btnStop.Visible = false; 
		}

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Only OK sets stop; Cancel leaves the import running.
            if (MessageBox.Show("Warning – You are cancelling the importing " + 
                                    "of this database all data will be lost",
                  "Cancel", MessageBoxButtons.OKCancel) == DialogResult.OK)
                imp.stop = true;
        }
    }
}
