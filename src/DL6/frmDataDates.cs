/*
 * A dialog that shows a logger's usage dates next to the first and last dates of its recorded
 * data. Yes stores the data dates as the usage dates through LoggerConnection.SaveUsedDates, asks
 * the owning frmDownload to refresh that logger's serial, and then closes. No closes without
 * saving. On load the dialog centres itself on the primary screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DB.Client;

namespace DL6
{
    public class frmDataDates : System.Windows.Forms.Form
    {
        private Label lblUsing;
        private Label lblStartUsing;
        private Label lblUsing2;
        private Label lblEndUsing;
        private Label lblDataEnd;
        private Label lblData2;
        private Label lblDataStart;
        private Label lblData;
        private Label lblQuestion;
        private Button btnYes;
        private Button btnNo;
        private LoggerConnection conn;
        private int logId;
        private DateTime newStart;
        private DateTime newEnd;
        private frmDownload down;
        private string serial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataDates));
            this.lblUsing = new System.Windows.Forms.Label();
            this.lblStartUsing = new System.Windows.Forms.Label();
            this.lblUsing2 = new System.Windows.Forms.Label();
            this.lblEndUsing = new System.Windows.Forms.Label();
            this.lblDataEnd = new System.Windows.Forms.Label();
            this.lblData2 = new System.Windows.Forms.Label();
            this.lblDataStart = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUsing
            // 
            this.lblUsing.AutoSize = true;
            this.lblUsing.Location = new System.Drawing.Point(48, 36);
            this.lblUsing.Name = "lblUsing";
            this.lblUsing.Size = new System.Drawing.Size(226, 13);
            this.lblUsing.TabIndex = 0;
            this.lblUsing.Text = "Your data logger says to start using the data at";
            // 
            // lblStartUsing
            // 
            this.lblStartUsing.AutoSize = true;
            this.lblStartUsing.Location = new System.Drawing.Point(294, 36);
            this.lblStartUsing.Name = "lblStartUsing";
            this.lblStartUsing.Size = new System.Drawing.Size(35, 13);
            this.lblStartUsing.TabIndex = 1;
            this.lblStartUsing.Text = "label1";
            // 
            // lblUsing2
            // 
            this.lblUsing2.AutoSize = true;
            this.lblUsing2.Location = new System.Drawing.Point(48, 63);
            this.lblUsing2.Name = "lblUsing2";
            this.lblUsing2.Size = new System.Drawing.Size(89, 13);
            this.lblUsing2.TabIndex = 2;
            this.lblUsing2.Text = "and end using at ";
            // 
            // lblEndUsing
            // 
            this.lblEndUsing.AutoSize = true;
            this.lblEndUsing.Location = new System.Drawing.Point(294, 63);
            this.lblEndUsing.Name = "lblEndUsing";
            this.lblEndUsing.Size = new System.Drawing.Size(35, 13);
            this.lblEndUsing.TabIndex = 3;
            this.lblEndUsing.Text = "label1";
            // 
            // lblDataEnd
            // 
            this.lblDataEnd.AutoSize = true;
            this.lblDataEnd.Location = new System.Drawing.Point(294, 138);
            this.lblDataEnd.Name = "lblDataEnd";
            this.lblDataEnd.Size = new System.Drawing.Size(35, 13);
            this.lblDataEnd.TabIndex = 7;
            this.lblDataEnd.Text = "label1";
            // 
            // lblData2
            // 
            this.lblData2.AutoSize = true;
            this.lblData2.Location = new System.Drawing.Point(48, 138);
            this.lblData2.Name = "lblData2";
            this.lblData2.Size = new System.Drawing.Size(66, 13);
            this.lblData2.TabIndex = 6;
            this.lblData2.Text = "and ends at ";
            // 
            // lblDataStart
            // 
            this.lblDataStart.AutoSize = true;
            this.lblDataStart.Location = new System.Drawing.Point(294, 111);
            this.lblDataStart.Name = "lblDataStart";
            this.lblDataStart.Size = new System.Drawing.Size(35, 13);
            this.lblDataStart.TabIndex = 5;
            this.lblDataStart.Text = "label1";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(48, 111);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(85, 13);
            this.lblData.TabIndex = 4;
            this.lblData.Text = "Its data starts at ";
            // 
            // lblQuestion
            // 
            this.lblQuestion.AutoSize = true;
            this.lblQuestion.Location = new System.Drawing.Point(48, 190);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(344, 26);
            this.lblQuestion.TabIndex = 8;
            this.lblQuestion.Text = "Do you want to change the using dates to equal the data\'s dates now? \r\n(You can al" +
                "so manually alter the using dates in the logger window.)";
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(141, 237);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 9;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(254, 237);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 10;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // frmDataDates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 286);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.lblDataEnd);
            this.Controls.Add(this.lblData2);
            this.Controls.Add(this.lblDataStart);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.lblEndUsing);
            this.Controls.Add(this.lblUsing2);
            this.Controls.Add(this.lblStartUsing);
            this.Controls.Add(this.lblUsing);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDataDates";
            this.Text = "Date Discrepency";
            this.Load += new System.EventHandler(this.frmDataDates_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stays null until the constructor creates a container for the tooltip; Dispose checks for
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// sd and ed are the first and last recorded data times, and su and eu the usage dates
        /// shown beside them. Only sd and ed are kept, because Yes saves them as the usage dates.
        /// logId and sn are passed on unchanged.
        /// </summary>
        public frmDataDates(LoggerConnection c, int logId, DateTime sd, DateTime ed, DateTime su, DateTime eu, frmDownload d, string sn)
        {
            InitializeComponent();
            // Each date is shown as its short date followed by its long time.
            lblDataStart.Text = sd.ToShortDateString() + " " + sd.ToLongTimeString();
            lblDataEnd.Text = ed.ToShortDateString() + " " + ed.ToLongTimeString();
            lblStartUsing.Text = su.ToShortDateString() + " " + su.ToLongTimeString();
            lblEndUsing.Text = eu.ToShortDateString() + " " + eu.ToLongTimeString();
            newStart = sd;
            newEnd = ed;
            this.logId = logId;
            conn = c;
            down = d;
            serial = sn;

            // The designer code does not create this container, so it is made here, and the
            // tooltip is registered in it so that Dispose releases it with the form.
            components = new Container();
            ToolTip t = new ToolTip(components);
            t.SetToolTip(this.btnNo, "Leave the dates as they are currently set.");
            t.SetToolTip(this.btnYes, "Set the logger dates to match the data.");
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // The save runs before the refresh, so the refresh happens after the new dates are
            // stored.
            conn.SaveUsedDates(this.logId, this.newStart, this.newEnd);
            down.RefreshLoggers(serial);
            this.Close();
        }

        private void frmDataDates_Load(object sender, EventArgs e)
        {
            // Centres the dialog in the primary screen's working area.
            int left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // Integer division, for example (1920 − 500) / 2 = 710; a form larger than the working
            // area gets a negative position.
            int top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = left;
            this.Top = top;
        }
    }
}
