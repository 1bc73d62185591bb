/*
 * Builds a two-column grid that pairs each target field with a source field picked from a combo
 * list, then turns the pairs back into mapping text. ShowImportDialog fills the combo items from
 * the source names, adds one row per target field with a preset or name-matched source, shows the
 * form modally and, on Import, joins the rows that have a source. The static helpers
 * PlainFieldName, FindSourceByName and ReadMappings do the matching and parsing and can be called
 * on their own. MatchByName reads _srcList, which only ShowImportDialog sets, so the grid buttons
 * depend on that call having run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Maps the fields of an import source to the fields of the target table. The result is the
    /// "target = source|..." text that gImport.CopyDataByFieldMaps reads; the optional source
    /// filter comes back in sourceFilterText.
    /// </summary>
    internal class dlgImport : baseDlg
    {
        private Label lblInfo;
        private DataGridView grdMap;
        private DataGridViewTextBoxColumn colTarget;
        private DataGridViewComboBoxColumn colSource;
        private Label lblFilter;
        private TextBox txtFilter;
        private Button btnMatch;
        private Button btnClear;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Source names used by Match By Name; empty until ShowImportDialog stores the caller's
        /// array.
        /// </summary>
        private string[] _srcList = new string[0];

        public dlgImport() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            grdMap = new DataGridView();
            colTarget = new DataGridViewTextBoxColumn();
            colSource = new DataGridViewComboBoxColumn();
            lblFilter = new Label();
            txtFilter = new TextBox();
            btnMatch = new Button();
            btnClear = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)grdMap).BeginInit();
            SuspendLayout();
            lblInfo.SetBounds(12, 8, 560, 34);
            lblInfo.BackColor = Color.Transparent;
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            colTarget.HeaderText = "Target Field";
            colTarget.Name = "colTarget";
            colTarget.ReadOnly = true;
            colTarget.Width = 240;
            colSource.HeaderText = "Source Field";
            colSource.Name = "colSource";
            colSource.Width = 280;
            colSource.FlatStyle = FlatStyle.Flat;
            grdMap.AllowUserToAddRows = false;
            grdMap.AllowUserToDeleteRows = false;
            grdMap.RowHeadersVisible = false;
            grdMap.Columns.AddRange(new DataGridViewColumn[] { colTarget, colSource });
            grdMap.SetBounds(12, 46, 560, 300);
            grdMap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMap.DataError += (s, e) => { e.ThrowException = false; };
            lblFilter.Text = "Source Filter (WHERE):";
            lblFilter.BackColor = Color.Transparent;
            lblFilter.SetBounds(12, 356, 140, 20);
            lblFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtFilter.SetBounds(156, 353, 416, 21);
            txtFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnMatch.Text = "Match By Name";
            btnMatch.SetBounds(12, 386, 110, 26);
            btnMatch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnMatch.Click += (s, e) => MatchByName(true);
            btnClear.Text = "Clear";
            btnClear.SetBounds(128, 386, 80, 26);
            btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClear.Click += (s, e) => { foreach (DataGridViewRow r in grdMap.Rows) r.Cells[1].Value = ""; };
            btnOK.Text = "Import";
            btnOK.SetBounds(406, 386, 80, 26);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(492, 386, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = btnCancel;
            ClientSize = new Size(584, 422);
            Controls.AddRange(new Control[] { lblInfo, grdMap, lblFilter, txtFilter, btnMatch, btnClear, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "dlgImport";
            Text = "Import Data";
            _allowEnterToCloseForm = false;
            ((System.ComponentModel.ISupportInitialize)grdMap).EndInit();
            ResumeLayout(false);
        }

        /// <summary>A field name without brackets, spaces or underscores, in upper case.</summary>
        internal static string PlainFieldName(string fieldName)
        {
            // Example: "[Last_Name]" and "last name" both become "LASTNAME", so they count as the
            // same field.
            return fieldName.Replace("[", "").Replace("]", "").Replace(" ", "").Replace("_", "").ToUpper();
        }

        /// <summary>The source field whose plain name equals the target's, or "".</summary>
        internal static string FindSourceByName(string targetField, string[] sourceFields)
        {
            string t = PlainFieldName(targetField);
            foreach (string s in sourceFields)
            {
                // Empty source names are skipped, and the first source that matches wins, so a
                // later one with the same plain name is never chosen.
                if (s.Length > 0 && PlainFieldName(s) == t)
                {
                    return s;
                }
            }
            return "";
        }

        /// <summary>Reads "target = source|..." pairs.</summary>
        internal static Dictionary<string, string> ReadMappings(string mappings)
        {
            // Keys compare case-insensitively, so a target of "NAME" finds a preset saved as
            // "Name".
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string m in mappings.Split('|'))
            {
                // The separator must include its spaces, so "Name=FullName" is dropped, and idx >
                // 0 also drops a piece with no target. Example: "Name = FullName|City = Town"
                // gives Name→FullName and City→Town; a repeated target keeps its last source.
                int idx = m.IndexOf(" = ");
                if (idx > 0)
                {
                    map[m.Substring(0, idx).Trim()] = m.Substring(idx + 3).Trim();
                }
            }
            return map;
        }

        private void MatchByName(bool onlyEmpty)
        {
            foreach (DataGridViewRow r in grdMap.Rows)
            {
                string cur = Convert.ToString(r.Cells[1].Value);
                // With onlyEmpty true, which the Match By Name button passes, rows the user
                // already filled are kept; false would rematch every row and blank those with no
                // match.
                if (!onlyEmpty || cur.Length == 0)
                {
                    r.Cells[1].Value = FindSourceByName(Convert.ToString(r.Cells[0].Value), _srcList);
                }
            }
        }

        internal string ShowImportDialog(ref string[] srcList, ref string[] srcTypeList, ref string[] targList, ref string sourceFilterText, string srcDatabase, string targDatabase, string sourceTable, string targetTable, bool showProjectFields = true, string currentMappings = "", string dialogCaption = "")
        {
            string result = "";
            try
            {
                _srcList = srcList;
                // The empty item lets a row be set to no source; such rows are left out of the
                // result.
                colSource.Items.Add("");
                foreach (string s in srcList)
                {
                    if (s.Length > 0 && !colSource.Items.Contains(s))
                    {
                        colSource.Items.Add(s);
                    }
                }
                // Wrapping both sides in pipes makes the check match whole names only, so "ID"
                // does not match inside "USERID".
                string sysFlds = "|" + mData.SystemFields.ToUpper() + "|";
                Dictionary<string, string> preset = ReadMappings(currentMappings);
                foreach (string t in targList)
                {
                    if (t.Length == 0 || (!showProjectFields && sysFlds.Contains("|" + t.ToUpper() + "|")))
                    {
                        continue;
                    }
                    string src;
                    // A preset mapping wins over name matching, even when it maps the field to an
                    // empty source.
                    if (!preset.TryGetValue(t, out src))
                    {
                        src = FindSourceByName(t, srcList);
                    }
                    // A preset source that is not in srcList is added to the combo items, so the
                    // cell holds a valid choice.
                    if (src.Length > 0 && !colSource.Items.Contains(src))
                    {
                        colSource.Items.Add(src);
                    }
                    grdMap.Rows.Add(t, src);
                }
                txtFilter.Text = sourceFilterText;
                lblInfo.Text = "From: " + srcDatabase + (sourceTable.Length > 0 ? " (" + sourceTable + ")" : "") + "\r\nTo: " + targDatabase + (targetTable.Length > 0 ? " (" + targetTable + ")" : "");
                Text = dialogCaption.Length > 0 ? dialogCaption : "Import Data Into " + targetTable.Replace("_", " ");
                Form f = this;
                gForms.LocateMe(ref f, false, "", false, false);
                _isLoaded = true;
                if (ShowDialog() == DialogResult.OK)
                {
                    // Commits a combo edit that is still open in the grid, so the last choice is
                    // read.
                    grdMap.EndEdit();
                    List<string> maps = new List<string>();
                    foreach (DataGridViewRow r in grdMap.Rows)
                    {
                        string src = Convert.ToString(r.Cells[1].Value);
                        if (src.Length > 0)
                        {
                            maps.Add(Convert.ToString(r.Cells[0].Value) + " = " + src);
                        }
                    }
                    // Example: rows Name→FullName and City→Town give "Name = FullName|City =
                    // Town", the form ReadMappings parses.
                    result = string.Join("|", maps);
                    // On cancel, sourceFilterText keeps the caller's value and the result stays
                    // empty.
                    sourceFilterText = txtFilter.Text.Trim();
                }
                Form s2 = this;
                gForms.LocateMeSave(ref s2, "");
            }
            catch (Exception ex)
            {
                // Any failure gives an empty result, the same as cancel, after the error is
                // logged.
                result = "";
                gLogs.WriteToLog(ref ex, true, "");
            }
            return result;
        }
    }
}
