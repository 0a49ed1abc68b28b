/*
 * Shows a project's current name, takes a new name and saves it, then refreshes the parent job
 * window. The constructor builds the controls, looks up the old name for display and adds
 * tooltips. Save sends the stored ids and the new text to JobConnection.UpdateJobName and acts on
 * the result; Cancel closes without saving. Exceptions are written to ErrorLog rather than
 * rethrown.
 */
using System;
using System.Windows.Forms;

using DL6.Err;
using DB.Client;
using DL6.DBObj;

namespace DL6
{
	public class frmCorrectProject : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both ids come from the constructor and are passed unchanged to UpdateJobName; j alone
		/// picks the name shown in lblOldName.
		/// </summary>
		private int j;
        private int c;
        private JobConnection job;
        /// <summary>
        /// Parent form whose ShowJobData is called only after a successful save.
        /// </summary>
        private frmJob jobWin;

		#region Private Stuff
		private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblOldProject;
        private System.Windows.Forms.Label lblOldName;
        private System.Windows.Forms.Label lblNewProject;
        private System.Windows.Forms.TextBox txtNewName;
        private System.Windows.Forms.Button btnSave;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here and the check
			// keeps Dispose from throwing.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCorrectProject));
            this.btnClose = new System.Windows.Forms.Button();
            this.lblOldProject = new System.Windows.Forms.Label();
            this.lblOldName = new System.Windows.Forms.Label();
            this.lblNewProject = new System.Windows.Forms.Label();
            this.txtNewName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(170, 111);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 23);
            this.btnClose.TabIndex = 19;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblOldProject
            // 
            this.lblOldProject.AutoSize = true;
            this.lblOldProject.Location = new System.Drawing.Point(32, 28);
            this.lblOldProject.Name = "lblOldProject";
            this.lblOldProject.Size = new System.Drawing.Size(90, 13);
            this.lblOldProject.TabIndex = 20;
            this.lblOldProject.Text = "Old Project Name";
            // 
            // lblOldName
            // 
            this.lblOldName.AutoSize = true;
            this.lblOldName.Location = new System.Drawing.Point(152, 28);
            this.lblOldName.Name = "lblOldName";
            this.lblOldName.Size = new System.Drawing.Size(33, 13);
            this.lblOldName.TabIndex = 21;
            this.lblOldName.Text = "name";
            // 
            // lblNewProject
            // 
            this.lblNewProject.AutoSize = true;
            this.lblNewProject.Location = new System.Drawing.Point(32, 62);
            this.lblNewProject.Name = "lblNewProject";
            this.lblNewProject.Size = new System.Drawing.Size(96, 13);
            this.lblNewProject.TabIndex = 22;
            this.lblNewProject.Text = "New Project Name";
            // 
            // txtNewName
            // 
            this.txtNewName.Location = new System.Drawing.Point(155, 62);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Size = new System.Drawing.Size(100, 20);
            this.txtNewName.TabIndex = 23;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(65, 111);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(50, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmCorrectProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(292, 164);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.lblNewProject);
            this.Controls.Add(this.lblOldName);
            this.Controls.Add(this.lblOldProject);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCorrectProject";
            this.Text = "Correct Project Name";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public frmCorrectProject(int jId, int cId, frmJob f)
		{
			// A failure anywhere in setup, including the name lookup, is only logged, so the form
			// can still open with the label's designer text "name".
			try
			{
				InitializeComponent();
                job = new JobConnection();

				j = jId;
                c = cId;
                jobWin = f;

                lblOldName.Text = job.GetJobName(j);

                this.Load += new EventHandler(frmCorrectProject_Load);
	
				//add tooltips
				ToolTip t = new System.Windows.Forms.ToolTip();
	
			    t.SetToolTip(this.txtNewName, "Fill in the new project name.");

				t.SetToolTip(this.btnSave, "Save and close window.");
				t.SetToolTip(this.btnClose, "Close without saving.");
			}
			catch (Exception err)
			{
				ErrorLog.LogErr(err);
			}
		}

		/// <summary>
		/// When the form loads, position the window in the center of the screen
		/// </summary>
		public void frmCorrectProject_Load(object o, EventArgs e)
		{
			//move the form to the center of the screen
			int iLeftPos	= ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2);	
			// Integer division centres the form; for example, a 1080-high working area and a
			// 164-high form give Top 458.
			int iTopPos		= ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);	
			this.Left		= iLeftPos;
			this.Top		= iTopPos;
		}

		/// <summary>
		/// Close the window without saving
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Update the name and close the window
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Only an exactly empty box is blocked; a name made of spaces still goes on to the
                // update.
                if (txtNewName.Text == "")
                    MessageBox.Show("Must give name.");
                else
                {
                    // Only Success closes the form; a duplicate or any other result shows a
                    // message and leaves it open for another try.
                    switch (job.UpdateJobName(j, c, txtNewName.Text))
                    {
                        case QueryResults.Success:                            
                            jobWin.ShowJobData();
                            this.Close();                           
                            break;
                        case QueryResults.AlreadyExists:
                            MessageBox.Show("Duplicate name.");
                            break;
                        default:
                            MessageBox.Show("Error updating");                            
                            break;
                    }
                }				
			}
			catch (Exception err)
			{
				ErrorLog.LogErr(err);
			}
		}
	}
}
