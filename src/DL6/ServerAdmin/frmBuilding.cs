/*
 * Edits the building types through an ObjectDB instance, following the same pattern as the area
 * form. GetBuildingTypes fills the types cache, and every database change is followed by
 * FillBuildings. FillBuildings rebuilds the list box from a fresh read, restores the chosen
 * selection, and calls BuildingSelected to set the text boxes and the Save and Delete buttons.
 * Selected looks up the selected id in types, so the list box and the cache have to come from the
 * same reload. Failures in the fill and button handlers go only to the error log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DB.Client;
using DL6.DBObj;
using DL6.DataStruct;
using DL6.Err;

namespace DB.ServerAdmin
{
    /// <summary>
    /// The building types: the standard (Fixed) ones are listed but not changed; custom ones are
    /// added, renamed or recoded, and deleted while no job uses them.
    /// </summary>
    public partial class frmBuilding : Form
    {
        private ObjectDB objDB = new ObjectDB();
        /// <summary>
        /// The cache that Selected and the add handler's highest-id search read. It is replaced on
        /// each FillBuildings call.
        /// </summary>
        private List<BuildingType> types = new List<BuildingType>();

        public frmBuilding()
        {
            InitializeComponent();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(lstBuildings, "The building types.  Standard types can't be changed.");
            tips.SetToolTip(txtName, "The name of the building type.");
            tips.SetToolTip(txtCode, "The code of the building type, used by no other type.");
            tips.SetToolTip(btnAdd, "Add a new building type with this name and code.");
            tips.SetToolTip(btnSave, "Save the new name and code of the selected custom type.");
            tips.SetToolTip(btnDelete, "Delete the selected custom type, if no job uses it.");
            tips.SetToolTip(btnClose, "Close this window.");
            // Loads the list during construction, before Load, with no selection.
            FillBuildings(0);
        }

        private void frmBuilding_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Reloads the list and selects the type with the given id (none for 0).
        /// </summary>
        private void FillBuildings(int select)
        {
            try
            {
                // Emptied first so that reloading never duplicates items.
                lstBuildings.Items.Clear();
                types = objDB.GetBuildingTypes();
                foreach (BuildingType t in types)
                    lstBuildings.Items.Add(new CodeItem(t.ID, t.Name + " (" + t.code + ")", t.code));
                SelectCombo.SelectValue(lstBuildings, select);
                // Runs after the selection is set, so the fields and buttons match what is now
                // selected.
                BuildingSelected();
            }
            catch (Exception ex)
            {
                // A failed load leaves the list partly filled and shows the user no message.
                ErrorLog.LogErr(ex);
            }
        }

        private BuildingType Selected()
        {
            int id = SelectCombo.SelectedValue(lstBuildings);
            // Gives null when nothing is selected or the selected id is not in the cache.
            return types.Find(t => t.ID == id);
        }

        private void BuildingSelected()
        {
            BuildingType t = Selected();
            // When nothing is selected the text boxes are left as they are, so text typed for a
            // new type is kept.
            if (t != null)
            {
                txtName.Text = t.Name;
                txtCode.Text = SelectCombo.SelectedCode(lstBuildings);
            }
            // Standard (Fixed) types leave Save and Delete disabled. The click handlers test Fixed
            // again.
            btnSave.Enabled = t != null && !t.Fixed;
            btnDelete.Enabled = t != null && !t.Fixed;
        }

        private void lstBuildings_SelectedIndexChanged(object sender, EventArgs e)
        {
            BuildingSelected();
        }

        /// <summary>
        /// Shows why the name and code can't be saved for the type with this id (0 for a new
        /// one); true when they can.
        /// </summary>
        private bool ValidEntry(int id)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Must give name.");
                return false;
            }
            // Here DupCode returning true means the trimmed code clashes, the opposite sense of
            // ValidateAreaCode in the area form. The id is the type being edited, or 0 when
            // adding.
            if (objDB.DupCode(txtCode.Text.Trim(), id))
            {
                MessageBox.Show("That code is already used by another building type.");
                return false;
            }
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidEntry(0)) return;
                objDB.CreateBuildingType(txtName.Text.Trim(), txtCode.Text.Trim());
                // Must come before the search below, which reads the types list this reload
                // refreshes. Example: ids 3, 4 and 9 give 9. With no types the id stays 0 and
                // nothing is selected.
                FillBuildings(0);
                // The new type has the highest id.
                int id = 0;
                foreach (BuildingType t in types)
                    if (t.ID > id) id = t.ID;
                SelectCombo.SelectValue(lstBuildings, id);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                BuildingType t = Selected();
                // Repeats the button-state checks so a Fixed type is never saved. ValidEntry comes
                // last, so its message shows only for an editable type.
                if (t == null || t.Fixed || !ValidEntry(t.ID)) return;
                objDB.UpdateBuildingType(t.ID, txtName.Text.Trim(), txtCode.Text.Trim());
                // Reselects the edited type so the fields show its stored values.
                FillBuildings(t.ID);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                BuildingType t = Selected();
                if (t == null || t.Fixed) return;
                // A false result leaves the type in place and is reported as still being used by a
                // job.
                if (!objDB.DeleteBuildingType(t.ID))
                {
                    MessageBox.Show("This building type is used by a job and can't be deleted.");
                    return;
                }
                // Needed because BuildingSelected does not touch the boxes when FillBuildings(0)
                // selects nothing. Otherwise the deleted type's name and code would stay visible.
                txtName.Text = "";
                txtCode.Text = "";
                FillBuildings(0);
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
