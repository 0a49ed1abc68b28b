/*
 * Lets the user either create a new job or edit an existing one, with every database call going
 * through jobDB and objDB. The field j holds the job id and chooses the mode: the edit constructor
 * sets it, the new-job constructor leaves it at 0, and btnSaveJob_Click sets it after inserting.
 * In new mode the company combo and project textbox are editable, and the other inputs turn on
 * only once a company name is present. After a successful insert, JobEnable switches the form into
 * the edit layout, where company and project can change only through the rename dialogs. After
 * each save or delete, the main form's job list is refreshed when main is not null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using DL6.Err;
using DL6.DataStruct;

namespace DL6 
{
    public partial class frmJob : Form
    {
        /// <summary>
        /// Job id: 0 means the job is not yet in the database, and ValidSave and btnSaveJob_Click
        /// both branch on this.
        /// </summary>
        private int j = 0;
        /// <summary>
        /// Company id of the current job, set by ShowJobData or after an insert, and handed to the
        /// rename dialogs.
        /// </summary>
        private int c = 0;
        /// <summary>
        /// May be null, so each use checks it before refreshing the job list.
        /// </summary>
        private frmMain main = null;
        global::DB.Client.JobConnection jobDB = null;
        global::DB.Client.ObjectDB objDB = null;
        
        //Constructor for Job Edit
        public frmJob(int jId, frmMain m)
        {
            try
            {
                InitializeComponent();

                jobDB = new global::DB.Client.JobConnection();
                objDB = new global::DB.Client.ObjectDB();
                j = jId;
                main = m;
                // The building lists must be filled before ShowJobData, because
                // SelectCombo.SelectValue can only pick among items already in the combos.
                FillBuildingType();
                FillBuildingSize();
                JobEnable();
                ShowJobData();
                // With j nonzero, this only requires a shift count, so the company and project
                // fields are not checked in edit mode.
                ValidSave();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }
        ///<summary>Constructor for Job New</summary>
        ///<param name="cmpy">Optional parameter of Company ID to pre-select the company. 
        ///        Used when adding jobs from an existing list of companies.</param>
        public frmJob(frmMain m, int cmpy)
        {
            try {
                InitializeComponent();

                jobDB = new global::DB.Client.JobConnection();
                objDB = new global::DB.Client.ObjectDB();
                main = m;
                lblCompany.Visible = false;
                ddlCompanyName.Visible = true;
                ddlCompanyName.Items.Clear();
                btnRenameCompany.Visible = false;
                btnRenameJob.Visible = false;
                // The dictionary maps company id to name, and each pair becomes a ListItem so
                // SelectCombo can read the id back later.
                Dictionary<int, string> companyList = jobDB.GetCompanyList();
                foreach (KeyValuePair<int, string> pair in companyList)
                {
                    ddlCompanyName.Items.Add(new DataStruct.ListItem(pair.Key, pair.Value));
                }
                if (companyList.Count > 0)
                {
                    // A cmpy of 0 or less leaves the combo empty, so ToggleByCompany keeps the job
                    // fields disabled until a company is chosen or typed.
                    if (cmpy < 1)   //no company given, nothing preselected
                        ddlCompanyName.SelectedIndex = -1;
                    else
                        SelectCombo.SelectValue(ddlCompanyName, cmpy);
                }
                // Typing a new company name does not raise SelectedIndexChanged, so KeyUp is also
                // hooked to re-evaluate which fields are enabled.
                ddlCompanyName.KeyUp += new KeyEventHandler(ddlCompanyName_KeyUp);
                ToggleByCompany();
                // A new job has nothing to delete yet, and JobEnable shows this button again after
                // the first save.
                btnDeleteJob.Visible = false;
                FillBuildingType();
                FillBuildingSize();

                this.Load += new System.EventHandler(frmJob_Load);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }
        //centers window on load
        public void frmJob_Load(object o, EventArgs e)
        {
            // The form is centred on the primary screen's working area.
            int newLeft = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            // Integer division; for example, a 1920-pixel working area and a 550-pixel form give a
            // left of (1920 - 550) / 2 = 685.
            int newTop = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = newLeft;
            this.Top = newTop;
            // A single ToolTip instance serves every control listed below.
            ToolTip tip = new ToolTip();
            tip.SetToolTip(ddlCompanyName, "Select a company name, or type one in to generate a new company.");
            tip.SetToolTip(btnRenameCompany, "Rename the company after it has been saved.");
            tip.SetToolTip(btnRenameJob, "Rename the project after it has been saved.");
            tip.SetToolTip(txtProject, "Enter the name of the job being created.");
            tip.SetToolTip(dtJobDateInstalled, "The start date for the job.");
            tip.SetToolTip(dtJobDateRemoved, "The end date for the job.");
            tip.SetToolTip(ddlBuildingType, "What type the building is.");
            tip.SetToolTip(ddlBuildingSize, "How large the building is.");
            tip.SetToolTip(ddlNumShifts, "How many shifts."); 
            tip.SetToolTip(btnSaveJob, "Save the job.  Will enable other buttons if new.");
            tip.SetToolTip(btnDeleteJob, "Delete this job. (This can be performed only if the data has not been sent to the server.");
            tip.SetToolTip(btnClose, "Close this window.");
        }

        /// <summary>
        /// Hides the editable company and project inputs and shows labels at the same left position
        /// in their place, so later edits go through the rename buttons.
        /// </summary>
        private void JobEnable()
        {
            lblCompany.Visible = true;
            ddlCompanyName.Visible = false;
            lblCompany.Left = ddlCompanyName.Left;
            lblProject.Visible = true;
            txtProject.Visible = false;
            lblProject.Left = txtProject.Left;
            btnRenameCompany.Visible = true;
            btnRenameJob.Visible = true;
            btnDeleteJob.Visible = true;
        }

        public void ShowJobData() {
            try {
                // Loads the job for id j and keeps its company id in c for the company rename
                // dialog.
                DBObj.Job job = jobDB.GetJobInfo(j);
                c = job.CompanyID;
                lblCompany.Text = job.CompanyName;
                dtJobDateInstalled.Value = job.DateInstalled;
                dtJobDateRemoved.Value = job.DateRemoved;            
                SelectCombo.SelectValue(ddlBuildingType, job.BuildingType.ID);
                SelectCombo.SelectValue(ddlBuildingSize, job.BuildingSize.ID);
                ddlNumShifts.Text = job.NumShifts.ToString();
                lblProject.Text = job.ProjectName;
            } catch (Exception ex) {
                ErrorLog.LogErr(ex);
            }
        }

        private void FillBuildingType() {
            try
            {
                // Clearing first keeps repeated calls from duplicating entries, and a null list
                // leaves the combo empty.
                ddlBuildingType.Items.Clear();
                List<DBObj.BuildingType> types = objDB.GetBuildingTypes();
                if (types != null)
                {
                    foreach (DBObj.BuildingType type in types)
                    {
                        ddlBuildingType.Items.Add(new DataStruct.ListItem(type.ID, type.Name));
                    }
                     // Selecting the first item gives SelectCombo.SelectedValue a value on insert
                     // even if the user never touches the combo.
                     if (ddlBuildingType.Items.Count > 0)
                        ddlBuildingType.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void FillBuildingSize()
        {
            try
            {
                ddlBuildingSize.Items.Clear();
                // Same pattern as FillBuildingType, but the sizes come back as a Collection.
                Collection<DBObj.BuildingSize> sizes = objDB.GetBuildingSizes();
                if (sizes != null) {
                    foreach (DBObj.BuildingSize size in sizes) {
                        ddlBuildingSize.Items.Add(new DataStruct.ListItem(size.ID, size.Name));
                    }
                    if (ddlBuildingSize.Items.Count > 0)
                        ddlBuildingSize.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        void ddlCompanyName_KeyUp(object sender, KeyEventArgs e)
        {
            ToggleByCompany();
        }

        void ddlCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleByCompany();
        }

        /// <summary>
        /// Any non-empty combo text, whether picked from the list or typed, enables the job inputs;
        /// empty text disables them.
        /// </summary>
        private void ToggleByCompany()
        {
            bool tgl = false;
            if (ddlCompanyName.Text != "")
                tgl = true;
            txtProject.Enabled = tgl;
            dtJobDateInstalled.Enabled = tgl;
            dtJobDateRemoved.Enabled = tgl;
            ddlBuildingSize.Enabled = tgl;
            ddlBuildingType.Enabled = tgl;
            ddlNumShifts.Enabled = tgl;
            ValidSave();
        }

        /// <summary>
        /// For example, a new job with company text but an empty project name disables Save, while
        /// an existing job with shifts "2" enables it regardless of the other fields.
        /// </summary>
        private void ValidSave()
        {
            bool vs = true;
            if (j == 0)
            {
                if (ddlCompanyName.Text == "")
                    vs = false;
                if (txtProject.Text == "")
                    vs = false;
            }
            if (ddlNumShifts.Text == "")
                vs = false;
            btnSaveJob.Enabled = vs;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSaveJob_Click(object sender, EventArgs e)
        {
            try
            {
                // Each failed check shows a message and returns, leaving the form open with
                // nothing saved.
                if (txtProject.Text == "" && j == 0)
                {//First thing checked, cannot close the job w/o a project name.
                    MessageBox.Show("No project name");
                    return;
                }
                if (ddlNumShifts.SelectedItem == null)
                {
                    MessageBox.Show("No shifts selected");
                    return;
                }
                // Only the date parts are compared, so installing and removing on the same day is
                // allowed.
                if (dtJobDateInstalled.Value.Date > dtJobDateRemoved.Value.Date)
                {//Cant start a job after the end date...
                    MessageBox.Show("Dates are out of order.");
                    return;
                }
                if (j == 0)
                {
                    // SelectedIndex is -1 when the text was typed rather than picked from the
                    // list.
                    int companyIndex = ddlCompanyName.SelectedIndex;
                    int companyId = 0;
                    if (companyIndex == -1)
                    { //a key was typed in to select a company
                        //we need to insert(or not) this new company
                        companyId = jobDB.GetCompanyId(ddlCompanyName.Text);
                        if(main != null)
                            main.RefreshJobList();
                    }
                    else
                        companyId = SelectCombo.SelectedValue(ddlCompanyName);

                    // The returned id is stored in j, so the next save takes the SaveJob branch
                    // and ValidSave stops requiring company and project text.
                    j = jobDB.InsertJob(companyId, txtProject.Text,
                                        SelectCombo.SelectedValue(ddlBuildingSize),
                                        SelectCombo.SelectedValue(ddlBuildingType),
                                        dtJobDateInstalled.Value,
                                        dtJobDateRemoved.Value,
                                        int.Parse(ddlNumShifts.SelectedItem.ToString()));
                    c = companyId;
                    lblCompany.Text = ddlCompanyName.Text;
                    lblProject.Text = txtProject.Text;
                    // Switches to the edit layout, which reveals the delete and rename buttons for
                    // the saved job.
                    JobEnable();
                }
                else
                {
                    // Company and project name are not passed here, since in edit mode they change
                    // only through the rename dialogs.
                    jobDB.SaveJob(j,
                                    SelectCombo.SelectedValue(ddlBuildingSize),
                                    SelectCombo.SelectedValue(ddlBuildingType),
                                    dtJobDateInstalled.Value,
                                    dtJobDateRemoved.Value,
                                    int.Parse(ddlNumShifts.SelectedItem.ToString()));
                }
                MessageBox.Show("Saved.");
                if(main != null)
                    main.RefreshJobList();
            }
            catch (Exception ex)
            {
                // The error is logged and a message is shown; if InsertJob threw, j stays 0 and
                // the form remains in new mode.
                ErrorLog.LogErr(ex);
                MessageBox.Show("Could not save the job.");
            }
        }

        private void txtProject_TextChanged(object sender, EventArgs e)
        {
            ValidSave();
        }

        private void ddlNumShifts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidSave();
        }

        private void btnDeleteJob_Click(object sender, EventArgs e)
        {
            // When DeleteJob returns false, the form stays open and no message is shown.
            if (jobDB.DeleteJob(j)) 
            {
                if (main != null)
                    main.RefreshJobList();
                this.Close();
            }
        }

        private void btnRenameJob_Click(object sender, EventArgs e)
        {
            // Receives the job id, the company id and this form.
            frmCorrectProject frm = new frmCorrectProject(j, c, this);
            frm.Show();
        }

        private void btnRenameCompany_Click(object sender, EventArgs e)
        {
            // Uses c, which is set once the job has been loaded or inserted.
            frmCorrectCompany frm = new frmCorrectCompany(c, this);
            frm.Show();
        }
    }
}
