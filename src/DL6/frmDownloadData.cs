/*
 * A window that shows the records read from one data logger in a grid and lets the user save them
 * against a job. The constructor looks up the job for the headline, then reads and parses the
 * logger's records through LoadData, keeping each parsed reading in processed. Save first asks the
 * owning download window whether saving may go ahead, then stores processed through
 * LoggerConnection. On success it compares the stored reading dates, after the logger's time
 * shift, with the logger's recorded usage dates. A mismatch opens frmDataDates; a match saves the
 * dates directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using DB.Client;
using DL6.DBObj;
using DL6_USB;
using DL6.DataStruct;

namespace DL6
{
    public class frmDownloadData : Form
    {
        Button btnClose;
        Label lblJob;
        Label lblSerials;
        Label lblSN;
        DataGridView datReadings;
        DataGridViewTextBoxColumn Occupancy;
        DataGridViewTextBoxColumn Light;
        DataGridViewTextBoxColumn Date;
    	Label lblSave;
        Label lblTitle;
        Button btnSave;
        Label lblError;
        ProgressBar prgSave;
        ListBox lstMsg;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDownloadData));
            this.btnClose = new Button();
            this.lblJob = new Label();
            this.lblSerials = new Label();
            this.lblSN = new Label();
            this.datReadings = new DataGridView();
            this.Occupancy = new DataGridViewTextBoxColumn();
            this.Light = new DataGridViewTextBoxColumn();
            this.Date = new DataGridViewTextBoxColumn();
            this.lblSave = new Label();
            this.lblTitle = new Label();
            this.btnSave = new Button();
            this.lblError = new Label();
            this.prgSave = new ProgressBar();
            this.lstMsg = new ListBox();
            ((ISupportInitialize)(this.datReadings)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(463, 575);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 69;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // lblJob
            // 
            this.lblJob.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblJob.ForeColor = SystemColors.ActiveCaption;
            this.lblJob.Location = new Point(22, 9);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new Size(682, 31);
            this.lblJob.TabIndex = 71;
            this.lblJob.Text = "Current Job";
            // 
            // lblSerials
            // 
            this.lblSerials.AutoSize = true;
            this.lblSerials.Location = new Point(31, 115);
            this.lblSerials.Name = "lblSerials";
            this.lblSerials.Size = new Size(33, 13);
            this.lblSerials.TabIndex = 72;
            this.lblSerials.Text = "Serial";
            // 
            // lblSN
            // 
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new Point(96, 115);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new Size(27, 13);
            this.lblSN.TabIndex = 74;
            this.lblSN.Text = "num";
            // 
            // datReadings
            // 
            this.datReadings.AllowUserToAddRows = false;
            this.datReadings.AllowUserToDeleteRows = false;
            this.datReadings.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datReadings.Columns.AddRange(new DataGridViewColumn[] {
                this.Occupancy,
                this.Light,
                this.Date});
            this.datReadings.Location = new Point(79, 215);
            this.datReadings.Name = "datReadings";
            this.datReadings.ReadOnly = true;
            this.datReadings.Size = new Size(573, 337);
            this.datReadings.TabIndex = 75;
            // 
            // Occupancy
            // 
            this.Occupancy.HeaderText = "Occupancy";
            this.Occupancy.Name = "Occupancy";
            this.Occupancy.ReadOnly = true;
            // 
            // Light
            // 
            this.Light.HeaderText = "Light";
            this.Light.Name = "Light";
            this.Light.ReadOnly = true;
            // 
            // Date
            // 
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Width = 300;
            // 
            // lblSave
            // 
            this.lblSave.AutoSize = true;
            this.lblSave.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSave.ForeColor = SystemColors.ActiveCaption;
            this.lblSave.Location = new Point(75, 147);
            this.lblSave.Name = "lblSave";
            this.lblSave.Size = new Size(592, 20);
            this.lblSave.TabIndex = 76;
            this.lblSave.Text = "You have successfully saved, (record totals) records to the job database.";
            this.lblSave.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(22, 65);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(268, 31);
            this.lblTitle.TabIndex = 77;
            this.lblTitle.Text = "View Logger Memory\r\n";
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(192, 575);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 78;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(30, 147);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(49, 20);
            this.lblError.TabIndex = 79;
            this.lblError.Text = "Error";
            this.lblError.Visible = false;
            // 
            // prgSave
            // 
            this.prgSave.Location = new Point(49, 186);
            this.prgSave.Name = "prgSave";
            this.prgSave.Size = new Size(628, 23);
            this.prgSave.TabIndex = 80;
            // 
            // lstMsg
            // 
            this.lstMsg.FormattingEnabled = true;
            this.lstMsg.Location = new Point(722, 9);
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Size = new Size(285, 628);
            this.lstMsg.TabIndex = 81;
            // 
            // frmDownloadData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(1030, 648);
            this.Controls.Add(this.lstMsg);
            this.Controls.Add(this.prgSave);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblSave);
            this.Controls.Add(this.datReadings);
            this.Controls.Add(this.lblSN);
            this.Controls.Add(this.lblSerials);
            this.Controls.Add(this.lblJob);
            this.Controls.Add(this.btnClose);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDownloadData";
            this.Text = "frmDownloadData";
            this.Load += new EventHandler(this.frmDownloadData_Load);
            ((ISupportInitialize)(this.datReadings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        int jobid = 0;
        string sn = "";

        public DL6_USB.DataLoggerUtils loggerUtils = new DL6_USB.DataLoggerUtils();
        /// <summary>
        /// Holds only the readings that parsed with Error 0, in logger order; this collection, not
        /// the grid, is what Save writes.
        /// </summary>
        private Collection<LoggerData> processed = new Collection<LoggerData>();
      
        public dl6_device_collection loggers;
        frmDownload down;
        LoggerConnection loggerDB;
        JobConnection jobDB;

        /// <summary>
        /// serial is the logger serial and also becomes the window title. f is the download window,
        /// which decides whether saving may go ahead and is refreshed afterwards.
        /// </summary>
        public frmDownloadData(int jId, string serial, bool save, frmDownload f)
        {
            InitializeComponent();
            this.Text = serial;
            down = f;
            loggerDB = new LoggerConnection();
            jobDB = new JobConnection();

            jobid = jId; 

            // The headline font starts at 20.25 points and is shrunk in 2-point steps until the
            // job listing fits lblJob's width.
            Job job = jobDB.GetJobInfo(jobid);
            string headline = job.JobListing;
            float size = Justify.size(headline, "Microsoft Sans Serif", 20.25F, lblJob);
            lblJob.Font = new Font("Microsoft Sans Serif", size);
            lblJob.Text = headline;        
    
            sn = serial;
            lblSN.Text = sn;

            loggers = loggerUtils.FindDevices();

            datReadings.Rows.Clear();
            // LoadData returns one entry per line that failed to parse, so Count is the number of
            // bad records.
            Dictionary<int, string> err = LoadData();
            if (err.Count > 0)
                MessageBox.Show(err.Count + " records on the logger could not be read.");

            ToolTip ttDialog = new ToolTip();
            ttDialog.SetToolTip(this.datReadings, "The logger's data.");
            ttDialog.SetToolTip(this.btnSave, "Save to the logger.");
            ttDialog.SetToolTip(this.btnClose, "Exit this window.");
            ttDialog.SetToolTip(this.prgSave, "Progress on the save.");
            ttDialog.SetToolTip(this.lstMsg, "Messages about the progress of the save.");
        }

        public void frmDownloadData_Load(Object o, EventArgs e)
        {
            // Retrieve the work area size.

            int x = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // Centres the window on the primary screen's working area.
            int y = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = x;
            this.Top = y;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Dictionary<int, string> LoadData()
        {
            Dictionary<int, string> err = new Dictionary<int, string>();

            Collection<string> data = loggerUtils.ReadLoggerRecords(sn);
            if (data == null)
                data = new Collection<string>();

            // With no records the user is told, the form is closed once OK is pressed, and Save is
            // disabled.
            if (data.Count == 0)
            {
                if (MessageBox.Show("No data on the logger.", "No Data",
                        MessageBoxButtons.OK) == DialogResult.OK)
                {
                    Close();
                }
                btnSave.Enabled = false;
            }

            // DoEvents keeps the window painting while parsing runs on the UI thread.
            Application.DoEvents();

            foreach (string line in data)
            {
                // A nonzero Error keeps the reading out of both the grid and processed, and adds a
                // numbered entry whose keys run 1, 2, 3 so they stay unique.
                LoggerData reading = new LoggerData(line);
                if (reading.Error == 0)
                {                    
                        AddReadings(reading);
                        processed.Add(reading);
                        Application.DoEvents();
                }
                else
                    err.Add(err.Count + 1, "error");
            }

            Application.DoEvents();
            return err;
        }

        private void AddReadings(LoggerData reading)
        {
            // Cells come from the grid's columns, so indexes 0, 1 and 2 match Occupancy, Light and
            // Date. Any exception is shown to the user and that row is dropped, yet the caller
            // still adds the reading to processed.
            DataGridViewRow gridViewRow = new DataGridViewRow();
            try
            {
                gridViewRow.CreateCells(datReadings);
                gridViewRow.Cells[0].Value = reading.Occupancy;
                gridViewRow.Cells[1].Value = reading.Light;
                gridViewRow.Cells[2].Value = reading.DateAndTime;

                datReadings.Rows.Add(gridViewRow);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        private bool SaveReadings(Collection<LoggerData> dataCollection, int logId)
        {
            // Progress is reported into prgSave and lstMsg. Only the exact string "Done" counts as
            // success; any other return value is shown as the error text, and false is returned.
            string msg = loggerDB.SaveReadings(dataCollection, logId, prgSave, lstMsg);
            if (msg == "Done")
            {

                // The count comes from the collection passed in, that is every parsed reading, not
                // from a figure returned by the store.
                lblSave.Text = "You have successfully saved " + dataCollection.Count + " records to the job database.";
                lblSave.Visible = true;               

            }
            else
            {
                lblError.Visible = true;
                lblError.Text = "Error:  " + msg;
            }
            return msg == "Done";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled for the whole save; Close is re-enabled on every path,
            // but Save only when the download window refuses.
            btnClose.Enabled = false;
            btnSave.Enabled = false;
            if (down.SaveData())
            {
                // The logger's database ID is looked up from the job and serial at save time.
                int logId = loggerDB.GetDataLoggerID(jobid, sn);
                bool saved = SaveReadings(processed, logId);
                // Devices are rescanned whether or not the save succeeded.
                down.FindDevices();

                // This runs after a successful save because the minimum and maximum dates come
                // from the stored readings, not from the grid.
                if (saved)
                    ValidateDates(logId);
                // RefreshLoggers runs here after every permitted save, and ValidateDates may
                // already have called it when the dates match.
                down.RefreshLoggers(lblSN.Text);
            }
            else
                btnSave.Enabled = true;
            btnClose.Enabled = true;
        }

        private void ValidateDates(int logId)
        {
            // Expects at least two dates back, the earliest first and the latest second.
            List<DateTime> dates = loggerDB.GetMinMaxReadings(logId);
            DateTime start = dates[0];
            DateTime end = dates[1];
            DataLogger loggerInfo = loggerDB.GetDataLoggerInfo(logId);
            // ShiftAdd picks the direction: with ShiftAdd false and a shift of 1 day and 2 hours,
            // a reading at 10:00 on day 5 becomes 08:00 on day 4.
            int sign = -1;
            if(loggerInfo.ShiftAdd)
                sign =1;
            start = start.AddDays(sign*loggerInfo.ShiftDays);
            start = start.AddHours(sign*loggerInfo.ShiftHours);
            start = start.AddMinutes(sign*loggerInfo.ShiftMinutes);
       
            end = end.AddDays(sign*loggerInfo.ShiftDays);
            end = end.AddHours(sign *loggerInfo.ShiftHours);
            end = end.AddMinutes(sign * loggerInfo.ShiftMinutes);

            // StartUsing and EndUsing are nullable, so .Value needs both set; only calendar days
            // are compared, so times of day are ignored.
            DateTime sdt = loggerInfo.StartUsing.Value.Date;

            DateTime edt = loggerInfo.EndUsing.Value.Date;

            if (start.Date != sdt ||
                end.Date != edt)
            {
                // The dialog is shown modelessly, so this method returns at once; it receives the
                // shifted range, the recorded usage dates and the download window.
                frmDataDates f = new frmDataDates(loggerDB, logId, start, end, loggerInfo.StartUsing.Value, loggerInfo.EndUsing.Value, down, lblSN.Text);
                f.Show();
            }
            else
            {
                // When both days match, the shifted range is stored as the used dates with no
                // prompt.
                loggerDB.SaveUsedDates(logId, start, end);
                down.RefreshLoggers(lblSN.Text);
            }
       }
    }
}
