/*
 * Edits the area types through an ObjectDB instance. The form keeps the list last read by
 * GetAreaTypes in types. After every change to the database it calls FillAreas, which reloads that
 * list, rebuilds the list box from it and reruns AreaSelected so the text boxes and buttons match
 * the selection. Selected maps the list box's chosen id back into types, so both must come from
 * the same reload. Exceptions in the fill and button handlers are only written to the error log
 * and are not shown to the user.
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
    /// The area types: the standard (Fixed) ones are listed but not changed; custom ones are
    /// added, renamed or recoded, and deleted while no logger uses them.
    /// </summary>
    public partial class frmArea : Form
    {
        private ObjectDB objDB = new ObjectDB();
        private List<AreaType> types = new List<AreaType>();

        public frmArea()
        {
            InitializeComponent();
            ToolTip tips = new ToolTip();
            tips.SetToolTip(lstAreas, "The area types.  Standard types can't be changed.");
            tips.SetToolTip(txtName, "The name of the area type.");
            tips.SetToolTip(txtCode, "The code of the area type, used by no other type.");
            tips.SetToolTip(btnAdd, "Add a new area type with this name and code.");
            tips.SetToolTip(btnSave, "Save the new name and code of the selected custom type.");
            tips.SetToolTip(btnDelete, "Delete the selected custom type, if no logger uses it.");
            tips.SetToolTip(btnClose, "Close this window.");
            // Fills the list in the constructor, before Load runs, with nothing selected.
            FillAreas(0);
        }

        private void frmArea_Load(object sender, EventArgs e)
        {
            //Position this window at the center of the screen
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Reloads the list and selects the type with the given id (none for 0).
        /// </summary>
        private void FillAreas(int select)
        {
            try
            {
                // Cleared first so that a reload never doubles the entries.
                lstAreas.Items.Clear();
                types = objDB.GetAreaTypes();
                foreach (AreaType t in types)
                    lstAreas.Items.Add(new CodeItem(t.ID, t.Name + " (" + t.Code + ")", t.Code));
                SelectCombo.SelectValue(lstAreas, select);
                // Runs after the selection is set, so the fields and buttons follow the reloaded
                // state.
                AreaSelected();
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
            }
        }

        private AreaType Selected()
        {
            int id = SelectCombo.SelectedValue(lstAreas);
            // Gives null when nothing is selected or when the id is not in the cached list.
            return types.Find(t => t.ID == id);
        }

        private void AreaSelected()
        {
            AreaType t = Selected();
            // With no selection the text boxes keep what they hold, so values typed for a new type
            // survive.
            if (t != null)
            {
                txtName.Text = t.Name;
                txtCode.Text = SelectCombo.SelectedCode(lstAreas);
            }
            // Fixed types can be viewed, but Save and Delete stay disabled for them. The click
            // handlers check this again.
            btnSave.Enabled = t != null && !t.Fixed;
            btnDelete.Enabled = t != null && !t.Fixed;
        }

        private void lstAreas_SelectedIndexChanged(object sender, EventArgs e)
        {
            AreaSelected();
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
            // Passes the trimmed code and the id being edited (0 when adding). A true result from
            // ValidateAreaCode means the code may be used. This is the opposite sense of DupCode
            // in the building form.
            if (!objDB.ValidateAreaCode(txtCode.Text.Trim(), id))
            {
                MessageBox.Show("That code is already used by another area type.");
                return false;
            }
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidEntry(0)) return;
                objDB.CreateAreaType(txtName.Text.Trim(), txtCode.Text.Trim());
                // Reloads before the search below, because that search reads the types list this
                // call refreshes. For example, ids 1, 2 and 7 after the add give 7. An empty list
                // leaves the id at 0, which selects nothing.
                FillAreas(0);
                // The new type has the highest id.
                int id = 0;
                foreach (AreaType t in types)
                    if (t.ID > id) id = t.ID;
                SelectCombo.SelectValue(lstAreas, id);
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
                AreaType t = Selected();
                // Repeats the button-state checks so a Fixed type is never written. ValidEntry
                // runs last, so its message appears only for an editable type.
                if (t == null || t.Fixed || !ValidEntry(t.ID)) return;
                objDB.UpdateAreaType(t.ID, txtName.Text.Trim(), txtCode.Text.Trim());
                // Reselects the same type so the fields show the name and code as stored.
                FillAreas(t.ID);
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
                AreaType t = Selected();
                if (t == null || t.Fixed) return;
                // A false result means nothing was deleted; it is reported as the type being in
                // use by a logger.
                if (!objDB.DeleteAreaType(t.ID))
                {
                    MessageBox.Show("This area type is used by a logger and can't be deleted.");
                    return;
                }
                // Cleared here because AreaSelected leaves the boxes untouched when FillAreas(0)
                // selects nothing. Without this, the deleted type's values would remain on screen.
                txtName.Text = "";
                txtCode.Text = "";
                FillAreas(0);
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
