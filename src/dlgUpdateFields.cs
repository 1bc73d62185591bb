/*
 * Collects an update-from-lookup mapping in a grid with one row per table field: a read-only name,
 * a source-field combo, and Match and Update check boxes. ShowUpdateFieldOptions fills the combo
 * with a blank entry and the distinct source names, preselects each row's source with
 * dlgImport.FindSourceByName, and shows the dialog at its remembered position. btnOK_Click runs
 * ReadChoices and closes only when there is at least one match pair and one update pair. After OK,
 * ReadChoices runs again into the caller's lists and the trimmed filter is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Options of "Update Field From Lookup": which fields match a source row to a table row and
    /// which fields are updated from it. Both lists come back as "tableField=sourceField" entries;
    /// the filter limits the source rows.
    /// </summary>
    internal class dlgUpdateFields : baseDlg
    {
        private Label lblInfo;
        private DataGridView grdFields;
        private DataGridViewTextBoxColumn colDest;
        private DataGridViewComboBoxColumn colSource;
        private DataGridViewCheckBoxColumn colMatch;
        private DataGridViewCheckBoxColumn colUpdate;
        private Label lblFilter;
        private TextBox txtFilter;
        private Button btnOK;
        private Button btnCancel;

        public dlgUpdateFields() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            grdFields = new DataGridView();
            colDest = new DataGridViewTextBoxColumn();
            colSource = new DataGridViewComboBoxColumn();
            colMatch = new DataGridViewCheckBoxColumn();
            colUpdate = new DataGridViewCheckBoxColumn();
            lblFilter = new Label();
            txtFilter = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)grdFields).BeginInit();
            SuspendLayout();
            lblInfo.SetBounds(12, 8, 560, 34);
            lblInfo.BackColor = Color.Transparent;
            lblInfo.Text = "Choose the source field of each table field, check the fields that identify a record (Match) and the fields to update (Update).";
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            colDest.HeaderText = "Table Field";
            colDest.ReadOnly = true;
            colDest.Width = 190;
            colSource.HeaderText = "Source Field";
            colSource.Width = 210;
            colSource.FlatStyle = FlatStyle.Flat;
            colMatch.HeaderText = "Match";
            colMatch.Width = 60;
            colUpdate.HeaderText = "Update";
            colUpdate.Width = 60;
            grdFields.AllowUserToAddRows = false;
            grdFields.AllowUserToDeleteRows = false;
            grdFields.RowHeadersVisible = false;
            grdFields.Columns.AddRange(new DataGridViewColumn[] { colDest, colSource, colMatch, colUpdate });
            grdFields.SetBounds(12, 46, 560, 300);
            grdFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdFields.DataError += (s, e) => { e.ThrowException = false; };
            lblFilter.Text = "Source Filter (WHERE):";
            lblFilter.BackColor = Color.Transparent;
            lblFilter.SetBounds(12, 356, 140, 20);
            lblFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtFilter.SetBounds(156, 353, 416, 21);
            txtFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnOK.Text = "OK";
            btnOK.SetBounds(406, 386, 80, 26);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(492, 386, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = btnCancel;
            ClientSize = new Size(584, 422);
            Controls.AddRange(new Control[] { lblInfo, grdFields, lblFilter, txtFilter, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "dlgUpdateFields";
            Text = "Update Fields";
            _allowEnterToCloseForm = false;
            ((System.ComponentModel.ISupportInitialize)grdFields).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Turns grid rows into "tableField=sourceField" entries. A row goes to both lists when
        /// both boxes are checked; for example, Price with source Cost and Update checked adds
        /// "Price=Cost" to updateFields.
        /// </summary>
        private void ReadChoices(List<string> matchFields, List<string> updateFields)
        {
            // Commits the cell still being edited, so a box ticked just before OK is counted.
            grdFields.EndEdit();
            foreach (DataGridViewRow r in grdFields.Rows)
            {
                string dest = Convert.ToString(r.Cells[0].Value);
                string src = Convert.ToString(r.Cells[1].Value);
                // Rows without a chosen source are skipped even when checked, so picking the blank
                // entry withdraws a field.
                if (src.Length == 0)
                {
                    continue;
                }
                if (Convert.ToBoolean(r.Cells[2].Value))
                {
                    matchFields.Add(dest + "=" + src);
                }
                if (Convert.ToBoolean(r.Cells[3].Value))
                {
                    updateFields.Add(dest + "=" + src);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> m = new List<string>();
            List<string> u = new List<string>();
            ReadChoices(m, u);
            // Both lists must be non-empty; otherwise the dialog stays open and nothing is
            // returned yet.
            if (m.Count == 0 || u.Count == 0)
            {
                MessageBox.Show("Please choose at least one field to match and one field to update, each with its source field.", "Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _OKToClose = true;
            DialogResult = DialogResult.OK;
        }

        internal bool ShowUpdateFieldOptions(ref List<string> destFields, ref List<string> sourceFields, ref List<string> matchFields, ref List<string> updateFields, ref string sourceFilter, string tableName)
        {
            bool success = false;
            try
            {
                string[] srcAry = sourceFields.ToArray();
                // The blank first item lets a row have no source. Empty names and names already
                // listed are not added again.
                colSource.Items.Add("");
                foreach (string s in sourceFields)
                {
                    if (s.Length > 0 && !colSource.Items.Contains(s))
                    {
                        colSource.Items.Add(s);
                    }
                }
                foreach (string d in destFields)
                {
                    if (d.Length > 0)
                    {
                        // Each row starts unchecked, with the source that FindSourceByName picks
                        // from the source names.
                        grdFields.Rows.Add(d, dlgImport.FindSourceByName(d, srcAry), false, false);
                    }
                }
                txtFilter.Text = sourceFilter;
                // Underscores become spaces in the title, so "Order_Items" gives "Update Order
                // Items Fields".
                Text = "Update " + tableName.Replace("_", " ") + " Fields";
                Form f = this;
                gForms.LocateMe(ref f, false, "", false, false);
                _isLoaded = true;
                if (ShowDialog() == DialogResult.OK)
                {
                    // The caller's lists are replaced, not appended to. On Cancel they and the
                    // filter keep their old contents.
                    matchFields.Clear();
                    updateFields.Clear();
                    ReadChoices(matchFields, updateFields);
                    sourceFilter = txtFilter.Text.Trim();
                    success = true;
                }
                Form s2 = this;
                // The window position is saved after OK and after Cancel alike.
                gForms.LocateMeSave(ref s2, "");
            }
            catch (Exception ex)
            {
                success = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            return success;
        }
    }
}
