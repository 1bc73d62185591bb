/*
 * Reads and changes the sheet's DataGridView. It toggles word wrap, finds rows by key or by field
 * value, runs the user-filter dialog, saves column widths, order and alignment, manages hidden
 * columns and builds the combined row filter. Settings are written with gPrefs.UserPrefSave under
 * _userPrefsKey and also kept in the matching _setting* fields, so both must be changed together.
 * FilterDataGrid is the main path: UpdateCurrentFilter merges _navigatorFilter and the IsDeleted
 * clause from _filterList into _currentFilter, and that string is applied to _dtTbl.DefaultView.
 * After that the grid is reformatted, word wrap is restored, and the colors, menus and count label
 * are refreshed. Most methods catch their exceptions and pass them to gLogs.WriteToLog instead of
 * letting them propagate.
 */
namespace BaseCode6
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;

    internal partial class ctrlSheet : UserControl
    {
        /// <summary>
        /// Turns wrap on only when asked and when the default style is not already True. Every
        /// other case reaches the second branch, which turns wrap off whenever the mode is not
        /// already False. So a call with true while wrap is already on also switches it off. Both
        /// branches save the new state as a user pref and copy it into _settingWordWrap, which
        /// FilterDataGrid reads to decide whether to turn wrap back on.
        /// </summary>
        private void ToggleGridWordWrap(bool enableWordWrap)
        {
            // Only the "on" branch changes this text. The tooltip therefore reads OFF after the
            // off branch, when neither branch runs, and when the grid is null.
            string str = "Word Wrap is OFF";
            try
            {
                if (this.DataGridView1 != null)
                {
                    DataGridView grd = this.DataGridView1;
                    if (enableWordWrap & ((grd.DefaultCellStyle.WrapMode != DataGridViewTriState.True)))
                    {
                        // AllCells row sizing lets each row grow to the height of its wrapped
                        // text. Without it, wrapped lines would be clipped.
                        grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                        grd.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                        // The pref and the cached field get the same "1"/"0" value, so a later
                        // read of either one agrees.
                        gPrefs.UserPrefSave(this._userPrefsKey, "WordWrap", "1", false);
                        this._settingWordWrap = "1";

                        str = "Word Wrap is ON";
                        this.miWordWrap.Checked = true;
                        // The label is bold in both states. Red marks wrap as on, and the off
                        // branch copies lblCount's color back.
                        this.lblWordWrap.Font = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold);
                        this.lblWordWrap.ForeColor = Color.Red;
                    }
                    else if (grd.DefaultCellStyle.WrapMode != DataGridViewTriState.False)
                    {
                        // Rows sized while wrapping stay tall, so sizing is switched to None and
                        // AutoResizeRows runs once to shrink them to single-line height.
                        grd.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                        grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                        grd.AutoResizeRows();

                        gPrefs.UserPrefSave(this._userPrefsKey, "WordWrap", "0", false);
                        this._settingWordWrap = "0";

                        this.miWordWrap.Checked = false;
                        this.lblWordWrap.Font = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold);
                        this.lblWordWrap.ForeColor = this.lblCount.ForeColor;
                    }
                    grd = null;
                }
                // Set outside the null check, so the label tooltip is updated even when there is
                // no grid.
                this.lblWordWrap.ToolTipText = str;
            }
            catch (Exception ex)
            {
                // Every catch block in these methods follows the same pattern: the VB project
                // error is set, the exception is logged, then the error is cleared.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Copies dRow into the _dtTbl row with the same _keyField value, then rebinds the grid to
        /// the table's default view. Only columns that exist in both tables are copied.
        /// </summary>
        internal void UpdateRowByKey(ref DataRow dRow)
        {
            DataView currSource = null;

            try
            {
                // With no table loaded there is nothing to update, and the grid is left as it is.
                if (this._dtTbl == null)
                {
                    return;
                }

                currSource = this._dtTbl.DefaultView;

                string keyVal = dRow[this._keyField].ToString();
                // The key is compared as a quoted string literal, with single quotes doubled. For
                // example, a key of O'Neil becomes the expression _keyField = 'O''Neil'.
                DataRow[] dtRow = this._dtTbl.Select(this._keyField + " = '" + keyVal.Replace("'", "''") + "'", "");
                // DataTable.Select returns an array rather than null. When no row matches, the
                // array is empty, dtRow[0] throws, and the catch logs the error without changing
                // any row. When several rows match, only the first is updated.
                if (dtRow != null)
                {
                    // BeginEdit and EndEdit bracket the per-column writes, so they are committed
                    // together when EndEdit runs.
                    dtRow[0].BeginEdit();
                    var loopTo = this._dtTbl.Columns.Count - 1;
                    for (int i = 0; i <= loopTo; i++)
                    {
                        string fld = this._dtTbl.Columns[i].ColumnName;
                        // Columns that are missing from dRow's table keep their current values in
                        // the target row.
                        if (dRow.Table.Columns.Contains(fld))
                        {
                            dtRow[0][fld] = RuntimeHelpers.GetObjectValue(dRow[fld]);
                        }
                    }
                    dtRow[0].EndEdit();
                }

                // The grid is rebound to the same DefaultView and redrawn so the edited values
                // show.
                this.DataGridView1.DataSource = currSource;
                this.DataGridView1.Refresh();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Appends the first-cell value of each visible grid row to the caller's list, or only the
        /// selected visible rows when getSelectedRowsOnly is true. The list is not cleared first,
        /// so entries already in it count toward the true result.
        /// </summary>
        internal bool GetKeyIDList(ref ArrayList thisList, bool getSelectedRowsOnly)
        {
            bool retVal = false;
            int i;

            try
            {
                DataGridView grd = this.DataGridView1;
                var loopTo = grd.Rows.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    // Rows hidden by the grid are skipped in both modes.
                    if (grd.Rows[i].Visible)
                    {
                        if (getSelectedRowsOnly)
                        {
                            if (grd.Rows[i].Selected)
                            {
                                // Cells[0] is treated as the key column. A null cell Value makes
                                // ToString throw, and the catch then empties the list.
                                thisList.Add(grd.Rows[i].Cells[0].Value.ToString());
                            }
                        }
                        else
                        {
                            thisList.Add(grd.Rows[i].Cells[0].Value.ToString());
                        }
                    }
                }
                grd = null;

                // True only when the list ends up non-empty, including any entries it held before
                // the call.
                retVal = thisList.Count > 0;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On failure the whole list is cleared, including entries that were added before
                // this call, and the method returns false.
                thisList.Clear();
                retVal = false;
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }

            return retVal;
        }

        /// <summary>
        /// Finds the first grid row whose first cell text equals keyValue and returns it. Returns
        /// null for an empty key, when no row matches, or on error.
        /// </summary>
        internal DataGridViewRow ReadDataRowByKey(string keyValue)
        {
            DataGridViewRow retVal = null;
            int i;
            DataGridView grd;

            try
            {
                // An empty key skips the scan and returns null. A null key throws here, and the
                // catch also returns null.
                if (keyValue.Length > 0)
                {
                    grd = this.DataGridView1;
                    var loopTo = grd.Rows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        // CompareString with textCompare false is a binary, case-sensitive
                        // comparison, so "ab" does not match "AB".
                        if (Operators.CompareString(grd.Rows[i].Cells[0].Value.ToString(), keyValue, false) == 0)
                        {
                            retVal = grd.Rows[i];
                            break;
                        }
                    }
                    grd = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                retVal = null;
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }

            return retVal;
        }

        /// <summary>
        /// Scans the column named fldName for the first cell whose text equals fldValue
        /// (case-sensitive) and returns that row's first-cell value as the key. Returns "" when
        /// nothing matches.
        /// </summary>
        internal string ReadKeyIDByFldValue(string fldName, string fldValue)
        {
            string retVal = "";
            int i;
            DataGridView grd;

            try
            {
                if (fldName.Length > 0)
                {
                    grd = this.DataGridView1;
                    var loopTo = grd.Rows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        // An unknown column name makes the Cells indexer throw. The catch then
                        // returns "".
                        if (Operators.CompareString(grd.Rows[i].Cells[fldName].Value.ToString(), fldValue, false) == 0)
                        {
                            retVal = grd.Rows[i].Cells[0].Value.ToString();
                            break;
                        }
                    }
                    grd = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                retVal = "";
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }

            return retVal;
        }

        /// <summary>
        /// Returns the text of column fldName for every row except the new-row placeholder. Unlike
        /// GetKeyIDList, this includes rows the grid has hidden.
        /// </summary>
        internal ArrayList ReadColumnValuesByFieldName(string fldName)
        {
            ArrayList vals = new ArrayList();
            int i;
            DataGridView grd;

            try
            {
                if (fldName.Length > 0)
                {
                    grd = this.DataGridView1;
                    var loopTo = grd.Rows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        // The placeholder row at the bottom of an editable grid is not data, so it
                        // is skipped.
                        if (!grd.Rows[i].IsNewRow)
                        {
                            vals.Add(grd.Rows[i].Cells[fldName].Value.ToString());
                        }
                    }
                    grd = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Any failure returns an empty list rather than a partial one.
                vals.Clear();
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }

            return vals;
        }

        //---------------------------------------------------------------------
        // USER FILTERS
        //---------------------------------------------------------------------
        private void miUserFilter_Click(object sender, EventArgs e)
        {
            // The dialog starts from the full combined filter, _currentFilter, and may rewrite it
            // through the ref parameter.
            string currFilters = this._currentFilter;
            string fldList = "";
            string typList = "";
            // Both ends get a pipe so the Contains test at the loop matches whole field names. A
            // name that is only part of a system field name does not match.
            string sysFields = "|" + mData.SystemFields + "|";
            // The dialog's lists are copies, so the sheet's own field list keeps every name.
            string[] flds = (string[])this._flds.Clone();
            string[] typs = (string[])this._typs.Clone();

            int i;

            try
            {
                // PREPARE FIELD & TYPE LISTS BEFORE CALLING FILTER DIALOG
                var loopTo = flds.GetUpperBound(0);
                // Hidden entries are blanked rather than removed, so flds and typs stay the same
                // length and matching positions still describe the same field.
                for (i = 0; i <= loopTo; i++)
                {
                    // DON'T DISPLAY SYSTEM FLDS, DON'T DISPLAY *_KEYID FLDS
                    if (sysFields.Contains("|" + flds[i] + "|"))
                    {
                        // CLEAR THEM OUT IN-PLACE to keep indices constant
                        flds[i] = "";
                        typs[i] = "";
                    }
                    else if (flds[i].EndsWith("_KeyID"))
                    {
                        // Fields whose names end in _KeyID are blanked the same way as system
                        // fields. EndsWith here is case-sensitive.
                        flds[i] = "";
                        typs[i] = "";
                    }
                }

                // Join keeps the empty slots. For example, fields A, B, C with B blanked give
                // "A||C", and the types join as "t1||t3", so the dialog can pair names and types
                // by position.
                fldList = String.Join("|", flds);
                typList = String.Join("|", typs);

                // Only an accepted dialog changes anything. The old navigator filter is removed
                // from _filterList before being replaced, because UpdateCurrentFilter adds
                // _navigatorFilter only when it is missing, and otherwise the stale clause would
                // stay in the list beside the new one.
                if (mData.ShowFiltersDialog(ref currFilters, fldList, typList, false))
                {
                    this._filterList.Remove(this._navigatorFilter);
                    this._navigatorFilter = currFilters;

                    LoadData(true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Drops the user filter and reloads. An empty _navigatorFilter fails UpdateCurrentFilter's
        /// length check, so no user clause is added back.
        /// </summary>
        private void miUserFilterClear_Click(object sender, EventArgs e)
        {
            this._filterList.Remove(this._navigatorFilter);
            this._navigatorFilter = "";
            LoadData(true);
        }

        //---------------------------------------------------------------------
        // GRID SETTINGS AND STATISTICS
        //---------------------------------------------------------------------
        private void ReadColorSettings()
        {
            // Each color pref is stored as an ARGB integer string. An empty value leaves the
            // matching field unchanged.
            var temp = gPrefs.UserPrefRead(this._userPrefsKey, "AlternateRowBackColor", false);
            try
            {
                if (temp.Length > 0)
                {
                    // Conversions.ToInteger throws on non-numeric text. The catch then logs it,
                    // and any prefs after the failing one are not read.
                    this._altBackColor = Color.FromArgb(Conversions.ToInteger(temp));
                }

                temp = gPrefs.UserPrefRead(this._userPrefsKey, "AlternateRowForeColor", false);
                if (temp.Length > 0)
                {
                    this._altForeColor = Color.FromArgb(Conversions.ToInteger(temp));
                }

                // The default selection color is recalculated on every call from the global grid
                // selection color, lightened with factor 0.9. This happens whether or not a user
                // selection color is stored.
                this._selectionBackClrDefault = gImages.LightenColor(gPrefs.PrefGridSelectionColor, 0.9f);

                temp = gPrefs.UserPrefRead(this._userPrefsKey, "SelectionBackColor", false);
                if (temp.Length > 0)
                {
                    this._selectionBackClr = Color.FromArgb(Conversions.ToInteger(temp));
                }

                temp = gPrefs.UserPrefRead(this._userPrefsKey, "SelectionForeColor", false);
                if (temp.Length > 0)
                {
                    this._selectionForeClr = Color.FromArgb(Conversions.ToInteger(temp));
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Saves three pipe-delimited settings from the live grid. Widths are saved as
        /// "Name#width|", alignments as "Name#alignment|" (only when _saveAlignments is set), and
        /// column names are saved in display order. Each setting is cached in its _setting* field
        /// and written as a user pref.
        /// </summary>
        private void SaveSettings()
        {
            List<string> colOrder = new List<string>();
            string temp = "";
            string newValues = "";
            string newAlign = "";
            int i;

            try
            {
                DataGridView grd = this.DataGridView1;

                var loopTo = grd.Columns.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    string nam = grd.Columns[i].Name + "#";
                    int wid = grd.Columns[i].Width;
                    int idx = grd.Columns[i].DisplayIndex;

                    // A column auto-sized to AllCells can get very wide from long content, so its
                    // saved width is capped at 500.
                    if (grd.Columns[i].AutoSizeMode == DataGridViewAutoSizeColumnMode.AllCells && wid > 500)
                    {
                        wid = 500;
                    }

                    temp = temp + nam + wid.ToString() + "|";
                    // DisplayIndex is zero-padded to six digits so the string sort below gives
                    // numeric order. For example, "000002 : B" sorts before "000010 : A", whereas
                    // unpadded "10" would sort before "2".
                    colOrder.Add(idx.ToString().PadLeft(6, '0') + " : " + grd.Columns[i].Name);

                    if (this._saveAlignments)
                    {
                        newAlign = newAlign + nam + ((int)grd.Columns[i].DefaultCellStyle.Alignment).ToString() + "|";
                    }
                }
                grd = null;

                // SORT THE COL NAMES BY THEIR DISPLAY INDEX SO WE CAN BUILD NEW DISPLAY ORDER LIST
                if (colOrder.Count > 0)
                {
                    colOrder.Sort();

                    var loopTo1 = colOrder.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        string fld = colOrder[i];
                        if (fld.Length > 0)
                        {
                            // Keeps only the column name, the text after the last colon of "000002
                            // : Name".
                            fld = fld.Substring(fld.LastIndexOf(":") + 1).Trim();
                            // ADD FIELD TO LIST IN DISPLAY INDEX ORDER ONLY
                            newValues = newValues + fld + "|";
                        }
                    }
                }

                this._settingColWidth = temp;
                this._settingColOrder = newValues.TrimEnd('|');
                // When _saveAlignments is false, newAlign stays empty, so the stored alignment
                // pref is overwritten with "".
                this._settingColAlign = newAlign;

                gPrefs.UserPrefSave(this._userPrefsKey, "SheetColWidths", temp, false);
                gPrefs.UserPrefSave(this._userPrefsKey, "SheetDisplayOrder", newValues, false);
                gPrefs.UserPrefSave(this._userPrefsKey, "SheetColAlign", newAlign, false);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                colOrder = null;
            }
        }

        private void miSaveSettings_Click(object sender, EventArgs e)
        {
            this.SaveSettings();
        }

        private void miColStats_Click(object sender, EventArgs e)
        {
            // The columns menu is closed before the statistics call runs.
            this.mnuCols.Close();

            DataGridView grd = this.DataGridView1;
            // The grid goes through a local because the call takes it by ref. Whatever the call
            // leaves in the local is assigned back to DataGridView1.
            mGridFunctions.ShowColumnStatistics(ref grd, false);
            this.DataGridView1 = grd;
        }

        private void miColStatsSel_Click(object sender, EventArgs e)
        {
            this.mnuCols.Close();

            DataGridView grd = this.DataGridView1;
            // Same as the handler above, except the second argument is true.
            mGridFunctions.ShowColumnStatistics(ref grd, true);
            this.DataGridView1 = grd;
        }

        private void miOrderColsList_Click(object sender, EventArgs e)
        {
            SetColumnOrderByList();
        }

        /// <summary>
        /// Shows the visible column headers in display order in a reorderable list. The user's
        /// order is then turned back into column names, placed after the system fields and before
        /// the hidden columns, saved, and applied.
        /// </summary>
        private void SetColumnOrderByList()
        {
            string[] fldNames = null;
            string[] fldHdrs = null;
            string[] lstVals = null;
            string[] usedVals = null;
            string hiddenOnes = "";
            int i;
            int j;

            try
            {
                DataGridView grd = this.DataGridView1;
                grd.SuspendLayout();

                fldNames = new string[grd.Columns.Count];
                fldHdrs = new string[grd.Columns.Count];
                usedVals = new string[grd.Columns.Count];

                // BUILD LIST OF COLUMNS IN THEIR CURRENT DISPLAY ORDER
                var loopTo = grd.Columns.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    // Each array is indexed by DisplayIndex, which runs from 0 to Count-1, so
                    // array position equals on-screen position.
                    fldNames[grd.Columns[i].DisplayIndex] = grd.Columns[i].Name;
                    fldHdrs[grd.Columns[i].DisplayIndex] = grd.Columns[i].HeaderText;
                    if (grd.Columns[i].Visible)
                    {
                        usedVals[grd.Columns[i].DisplayIndex] = grd.Columns[i].HeaderText;
                    }
                    else
                    {
                        hiddenOnes += grd.Columns[i].Name + "|";
                        // Hidden columns go into the list as empty entries, and their names are
                        // collected in hiddenOnes so they can be appended at the end.
                        usedVals[grd.Columns[i].DisplayIndex] = "";
                    }
                }
                hiddenOnes = hiddenOnes.TrimEnd('|');

                // The dialog returns the headers in their new order, separated by pipes. An empty
                // result leaves the column order untouched.
                string currOrder = gDialogs.ShowListBox(usedVals, "", "Move Fields Up/Down To Re-Order", false, true, false, false);
                if (currOrder.Length > 0)
                {
                    lstVals = currOrder.Split('|');

                    // FILTER OUT ALL SYSTEM FIELDS
                    currOrder = mData.SystemFields;
                    // Removes the SystemFields text only where it appears verbatim inside
                    // hiddenOnes. For example, if SystemFields is "S1|S2" and hiddenOnes is
                    // "S1|S2|Notes", the result is "|Notes", which appends cleanly after the
                    // visible names.
                    hiddenOnes = hiddenOnes.Replace(currOrder, "");

                    // NOW APPEND THE EDITED LIST (MINUS SYS FLDS) TO THE CURRENT SYS FLD LIST
                    var loopTo1 = lstVals.GetUpperBound(0);
                    for (i = 0; i <= loopTo1; i++)
                    {
                        var loopTo2 = fldNames.GetUpperBound(0);
                        for (j = 0; j <= loopTo2; j++)
                        {
                            // Headers are mapped back to column names by exact, case-sensitive
                            // text. If two columns share a header, both entries resolve to the
                            // first one.
                            if (Operators.CompareString(fldHdrs[j], lstVals[i], false) == 0)
                            {
                                currOrder += "|" + fldNames[j];
                                break;              // THIS ENSURES EACH POS HOLDS A FLD NAME - CAN'T HAVE SPARSE ARRAY
                            }
                        }
                    }

                    // UPDATE THE GRID COLUMN ORDER, RESET COL POSITIONS, AND SAVE LOCAL USER PREFS
                    this._settingColOrder = currOrder + hiddenOnes;
                    // The new order is saved, and UpdateColumnOrderWidths runs after
                    // _settingColOrder has been set, so it sees the new value.
                    gPrefs.UserPrefSave(this._userPrefsKey, "SheetDisplayOrder", this._settingColOrder, false);
                    this.UpdateColumnOrderWidths();
                }

                grd.ResumeLayout();
                grd = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                fldNames = null;
                fldHdrs = null;
                lstVals = null;
                usedVals = null;
            }
        }

        private void miColGoTo_Click(object sender, EventArgs e)
        {
            this.SelectColumnByName();
        }

        /// <summary>
        /// Lists every column as "Header (Name)" with the names aligned in one column. The chosen
        /// column is made visible, tinted with _selectionBackClr and scrolled into view.
        /// </summary>
        private void SelectColumnByName()
        {
            string[] fldNames = null;
            string[] fldHdrs = null;
            int j = 0;
            ArrayList colNames = new ArrayList();
            int i;

            try
            {
                DataGridView grd = this.DataGridView1;
                grd.SuspendLayout();

                fldNames = new string[grd.Columns.Count];
                fldHdrs = new string[grd.Columns.Count];
                var loopTo = grd.Columns.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    // Resets every column's background first, so the highlight from an earlier
                    // go-to is cleared.
                    grd.Columns[i].DefaultCellStyle.BackColor = grd.RowsDefaultCellStyle.BackColor;
                    if (grd.Columns[i].HeaderText.Length > j)
                    {
                        j = grd.Columns[i].HeaderText.Length;
                    }
                    fldNames[i] = grd.Columns[i].Name;
                    fldHdrs[i] = grd.Columns[i].HeaderText;
                }
                // j becomes the longest header length plus three. For example, with a longest
                // header of 8, j is 11, and a 3-character header gets 8 spaces before its
                // "(Name)".
                j += 3;     // add 3 chars

                var loopTo1 = fldNames.GetUpperBound(0);
                for (i = 0; i <= loopTo1; i++)
                {
                    colNames.Add(fldHdrs[i] + Microsoft.VisualBasic.Strings.Space(j - fldHdrs[i].Length) + "(" + fldNames[i] + ")");
                }

                string colName = gDialogs.ShowListBox(colNames, "", "Choose Column to Go To", true, false, true, false);
                if (colName.Length > 0)
                {
                    // The name is taken from after the last "(", so a header that itself contains
                    // parentheses still yields the right column name.
                    colName = colName.Substring(colName.LastIndexOf("(") + 1);
                    colName = colName.Replace(")", "").Trim();

                    grd.Columns[colName].Visible = true;
                    grd.Columns[colName].DefaultCellStyle.BackColor = this._selectionBackClr;
                    grd.FirstDisplayedScrollingColumnIndex = grd.Columns[colName].Index;
                }
                grd = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                colNames.Clear();
                fldNames = null;
                fldHdrs = null;
                // ResumeLayout is in finally, so the SuspendLayout above is undone even when
                // selection fails.
                this.DataGridView1.ResumeLayout();
            }
        }

        /// <summary>
        /// SaveSettings runs after the restore prompt whatever the answer. After a No, it re-saves
        /// the current layout.
        /// </summary>
        private void miColOrderReset_Click(object sender, EventArgs e)
        {
            try
            {
                this.mnuCols.Close();

                this.RestoreDefaultColumnOrder();
                this.SaveSettings();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Asks for confirmation, then renumbers the DisplayIndex of the grid columns in the order
        /// of _flds.
        /// </summary>
        private void RestoreDefaultColumnOrder()
        {
            System.Windows.Forms.DialogResult reply;

            try
            {
                reply = MessageBox.Show("Do you want to restore the default column order?",
                                    "Restore Columns?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (reply == DialogResult.Yes)
                {
                    DataGridView grd = this.DataGridView1;
                    int i = 0;
                    int ndx = 0;
                    var loopTo = this._flds.GetUpperBound(0);
                    for (i = 0; i <= loopTo; i++)
                    {
                        // The order of _flds is treated as the default column order. A field with
                        // no grid column (Mono's grid makes none for an image field) takes no place.
                        if (grd.Columns[this._flds[i]] != null)
                            grd.Columns[this._flds[i]].DisplayIndex = ndx++;
                    }
                    // ndx advances only for fields that have a column, so the assigned
                    // DisplayIndex values stay contiguous from 0.
                    grd = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Rebuilds the miUnhide submenu from the hidden-column list. The list is loaded from prefs
        /// when the cached value is empty. The submenu shows an "Un-Hide All Columns" item, a
        /// separator, then one item per hidden column, sorted.
        /// </summary>
        private void ShowHiddenColumnList()
        {
            try
            {
                this.miUnhide.DropDown.Enabled = true;
                this.miUnhide.DropDownItems.Clear();

                if (this._settingHiddenCols.Length == 0)
                {
                    // A cached empty value is treated as not loaded yet, so the stored pref is
                    // read on demand.
                    this._settingHiddenCols = gPrefs.UserPrefRead(this._userPrefsKey, "HiddenColumns", false);
                }

                if (this._settingHiddenCols.Length > 0)
                {
                    this.miUnhide.Visible = true;
                    this.miUnhide.DropDownItems.Add("Un-Hide All Columns", null, this.UnhideColumn);

                    string[] hiddenCols = this._settingHiddenCols.Split('|');
                    if (hiddenCols == null)
                    {
                        return;
                    }

                    // Splitting a value such as "|A|B|" leaves empty entries at the ends. They
                    // sort first and are skipped by the length check below.
                    Array.Sort(hiddenCols);

                    int i;
                    var mnu = new ToolStripSeparator();
                    this.miUnhide.DropDownItems.Add(mnu);

                    var loopTo = hiddenCols.GetUpperBound(0);
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (hiddenCols[i].Length > 0)
                        {
                            hiddenCols[i] = hiddenCols[i].Trim();
                            if (hiddenCols[i].Length > 0)
                            {
                                // Underscores are shown as spaces. UnhideColumn turns the item's
                                // text back into the column name by replacing spaces with
                                // underscores.
                                this.miUnhide.DropDownItems.Add(hiddenCols[i].Replace("_", " "), null, this.UnhideColumn);
                            }
                        }
                    }
                    hiddenCols = null;
                }
                else
                {
                    this.miUnhide.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                // If building the menu fails, the stored hidden list is cleared, the cache is
                // emptied and the grid is reformatted.
                gPrefs.UserPrefSave(this._userPrefsKey, "HiddenColumns", "", false);
                this._settingHiddenCols = "";
                this.FormatDataGrid();
                ProjectData.ClearProjectError();
            }
        }

        internal void RefreshHiddenColumns()
        {
            try
            {
                // This clears _settingColsHidden, a separate field from _settingHiddenCols, before
                // FormatDataGrid runs. After that, the unhide menu is rebuilt.
                this._settingColsHidden = "";
                this.FormatDataGrid();
                this.ShowHiddenColumnList();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        private void HideColumn()
        {
            try
            {
                // _colToHide of -1 or less means no column is targeted.
                if (this._colToHide <= -1)
                {
                    return;
                }

                string fldName = this.DataGridView1.Columns[this._colToHide].Name;
                if (fldName.Length > 0)
                {
                    // Names are stored between pipes, and the delimited Contains check blocks
                    // duplicates and partial-name matches. For example, with "|Qty|" already
                    // stored, hiding Price appends "|Price|" to give "|Qty||Price|", and the next
                    // line collapses that to "|Qty|Price|".
                    if (!this._settingHiddenCols.Contains("|" + fldName + "|"))
                    {
                        this._settingHiddenCols = this._settingHiddenCols + "|" + fldName + "|";
                    }

                    this._settingHiddenCols = this._settingHiddenCols.Replace("||", "|").Trim();
                    this.DataGridView1.Columns[fldName].Visible = false;

                    // The grid change, the pref and the cache are updated together, and then the
                    // menu is rebuilt so it lists the new column.
                    gPrefs.UserPrefSave(this._userPrefsKey, "HiddenColumns", this._settingHiddenCols, false);
                    this.ShowHiddenColumnList();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The sender's text is used as the column name. ToolStripItem.ToString returns the item's
        /// Text, and spaces are turned back into underscores to undo the display form.
        /// </summary>
        private void UnhideColumn(object sender, EventArgs e)
        {
            string colName = sender.ToString();
            try
            {
                colName = colName.Replace(" ", "_");
                DataGridView grd = this.DataGridView1;
                // The "Un-Hide All Columns" item arrives here as "Un-Hide_All_Columns" after the
                // space replacement.
                if (Operators.CompareString(colName, "Un-Hide_All_Columns", false) == 0)
                {
                    // Each name in the cached list is made visible. The list is then emptied,
                    // saved, and the menu and grid formatting are rebuilt.
                    foreach (string fldName in this._settingHiddenCols.Split('|'))
                    {
                        if (fldName.Length > 0)
                        {
                            grd.Columns[fldName].Visible = true;
                        }
                    }
                    this._settingHiddenCols = "";

                    gPrefs.UserPrefSave(this._userPrefsKey, "HiddenColumns", this._settingHiddenCols, false);
                    this.ShowHiddenColumnList();
                    this.FormatDataGrid();
                }
                else if (grd.Columns.Contains(colName))
                {
                    if (this._settingHiddenCols.Length == 0)
                    {
                        this._settingHiddenCols = gPrefs.UserPrefRead(this._userPrefsKey, "HiddenColumns", false);
                    }

                    // Wrapping in pipes lets the delimited match work whether or not the stored
                    // value has its own outer pipes. For example, "|Qty|Price|" becomes
                    // "||Qty|Price||", removing "|Qty|" leaves "|Price||", and collapsing gives
                    // "|Price|".
                    string match = "|" + this._settingHiddenCols + "|";
                    if (match.Contains("|" + colName + "|"))
                    {
                        grd.Columns[colName].Visible = true;
                        this._settingHiddenCols = match.Replace("|" + colName + "|", "");
                        this._settingHiddenCols = this._settingHiddenCols.Replace("||", "|").Trim();
                        // When the last name is removed, only "|" is left. For example, "|Qty|"
                        // becomes "||Qty||", then "||", then "|", and this is stored as "".
                        if (Operators.CompareString(this._settingHiddenCols, "|", false) == 0)
                        {
                            this._settingHiddenCols = "";
                        }

                        gPrefs.UserPrefSave(this._userPrefsKey, "HiddenColumns", this._settingHiddenCols, false);
                        this.ShowHiddenColumnList();
                    }
                }
                grd = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        private void miHide_Click(object sender, EventArgs e)
        {
            this.HideColumn();
        }

        private void ShowRecordCount()
        {
            try
            {
                // Priority for the filter label: the user filter, then an active text search, then
                // "No User Filter".
                this.lblCount.Text = "Count = " + this.RecordCount();
                if (this._navigatorFilter.Length > 0)
                {
                    this.lblFilter.Text = this._navigatorFilter;
                }
                else if (this._textSearch.Length > 0)
                {
                    this.lblFilter.Text = "Text Search for : " + this._textSearch + " (User Filter Suspended)";
                }
                else
                {
                    this.lblFilter.Text = "No User Filter";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        internal string RecordCount()
        {
            // Rows.Count counts every grid row, including the new-row placeholder when the grid
            // shows one.
            return this.DataGridView1.Rows.Count.ToString();
        }

        /// <summary>
        /// Each call flips _allColumnsVisible. When it turns true, every column is shown. When it
        /// turns false, every column is shown except those whose names occur in SystemFields, which
        /// are hidden again. Columns the user hid are shown either way, and _settingHiddenCols is
        /// left unchanged.
        /// </summary>
        internal void ShowAllColumns()
        {
            int i;
            try
            {
                this._allColumnsVisible = !this._allColumnsVisible;
                DataGridView grd = this.DataGridView1;
                var loopTo = grd.ColumnCount - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    grd.Columns[i].Visible = true;
                    // This is a plain substring test on SystemFields with no delimiters, so any
                    // name that appears inside that string counts as a system field.
                    if (!this._allColumnsVisible && mData.SystemFields.Contains(grd.Columns[i].Name))
                    {
                        grd.Columns[i].Visible = false;
                    }
                }
                grd = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        private void ShowHideMenuOptions()
        {
            ToolStripDropDownButton btn;

            try
            {
                btn = this.btnUtils;

                // DEFAULT TO HIDE RESAVE OPTION
                this.miResave.Visible = false;

                // TURN OFF IMPORT/EXPORT OPTIONS WHEN DELETED VIEW
                if (this.IsDeletedView)
                {
                    foreach (object itm in btn.DropDownItems)
                    {
                        if (itm is ToolStripMenuItem)
                        {
                            var tsm = (ToolStripMenuItem)itm;
                            // Items are matched by their visible text, so any item whose caption
                            // contains Export or Import is switched along with the rest.
                            if (tsm.Text.Contains("Export") | tsm.Text.Contains("Import"))
                            {
                                tsm.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    foreach (object itm in btn.DropDownItems)
                    {
                        if (itm is ToolStripMenuItem)
                        {
                            var tsm = (ToolStripMenuItem)itm;
                            if (tsm.Text.Contains("Export") | tsm.Text.Contains("Import"))
                            {
                                tsm.Enabled = true;
                            }

                            this.miResave.Visible = this._allowEdit;
                        }
                    }
                }

                btn = null;

                // The loops above used the value IsDeletedView had on entry. It is recalculated
                // here from _filterList, and the new value drives the undelete items and the
                // delete button caption.
                this.IsDeletedView = this._filterList.Contains(this._filterDELYes);
                if (this.IsDeletedView)
                {
                    this.miUndeleteAll.Visible = true;
                    this.miUndeleteSelected.Visible = true;
                    this.btnDelete.Text = "Delete/Undelete";
                }
                else
                {
                    this.miUndeleteAll.Visible = false;
                    this.miUndeleteSelected.Visible = false;
                    this.btnDelete.Text = "Delete";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Builds _currentFilter by joining with AND every non-empty entry in _filterList, after
        /// adding the user filter and the IsDeleted clause that matches IsDeletedView. With
        /// clearFilters true, the list and the unfilter button are emptied first. FilterDataGrid
        /// passes false so existing filters are kept.
        /// </summary>
        private void UpdateCurrentFilter(bool clearFilters = true)
        {
            string filterStr = "";
            int i;

            try
            {
                if (clearFilters)
                {
                    this._currentFilter = "";
                    this._filterList.Clear();
                    this.UnfilterClearFilters();
                }

                // ADD ANY SAVED FILTER STRING 
                if (this._navigatorFilter.Length > 0 && !this._filterList.Contains(this._navigatorFilter))
                {
                    // The navigator filter is added only once, whatever the clearFilters value.
                    this._filterList.Add(this._navigatorFilter);
                }

                // ONLY IF MASTER HAS IsDeleted COLUMN: MANAGE IsDeleted FILTER
                if (this._dtTbl != null && this._dtTbl.Columns.Contains("IsDeleted"))
                {
                    // _filterDELYes and _filterDELNo are kept mutually exclusive: whichever
                    // matches IsDeletedView is added and the other is removed.
                    if (this.IsDeletedView)
                    {
                        if (!this._filterList.Contains(this._filterDELYes))
                        {
                            this._filterList.Add(this._filterDELYes);
                        }

                        if (this._filterList.Contains(this._filterDELNo))
                        {
                            this._filterList.Remove(this._filterDELNo);
                        }
                    }
                    else
                    {
                        if (!this._filterList.Contains(this._filterDELNo))
                        {
                            this._filterList.Add(this._filterDELNo);
                        }

                        if (this._filterList.Contains(this._filterDELYes))
                        {
                            this._filterList.Remove(this._filterDELYes);
                        }
                    }
                }

                // BUILD CURRENT GRID DISPLAY FILTER
                var loopTo = this._filterList.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    string tempStr = this._filterList[i].ToString().Trim();
                    if (tempStr.Length > 0)
                    {
                        // For example, entries "Qty > 5" and "Region = 'N'" give "Qty > 5 AND
                        // Region = 'N'".
                        filterStr = (filterStr.Length <= 0) ? tempStr : filterStr + " AND " + tempStr;
                        // The navigator filter is part of the filter string but never gets an
                        // unfilter button entry. Every other clause is passed to
                        // UnfilterAddFilter.
                        if (Operators.CompareString(tempStr, this._navigatorFilter, false) != 0)
                        {
                            this.UnfilterAddFilter(tempStr, false);
                        }
                    }
                }
                this._currentFilter = filterStr;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Empties the unfilter dropdown, re-adds the CLEAR_FILTERS entry once the control has
        /// loaded, and hides the button and its separator.
        /// </summary>
        private void UnfilterClearFilters()
        {
            try
            {
                ToolStripDropDownButton btn = this.btnUnfilter;
                btn.DropDownItems.Clear();

                if (this._isLoaded)
                {
                    this.UnfilterAddFilter(CLEAR_FILTERS, false);
                }
                btn.Visible = false;
                this.sepFilter.Visible = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        internal void FilterDataGrid(bool isTextSearch = false)
        {
            // The previous filter is kept so FormatDataGrid runs only when the filter text
            // actually changes.
            string oldFilterVal = this._currentFilter;

            try
            {
                // false keeps the existing _filterList entries and only merges in the current user
                // filter and IsDeleted state.
                this.UpdateCurrentFilter(false);
                DataGridView grd = this.DataGridView1;

                if (this._dtTbl != null)
                {
                    DataView dv = this._dtTbl.DefaultView;
                    // An invalid filter expression throws on this assignment. The catch below logs
                    // it and shows the user the failing filter text.
                    dv.RowFilter = this._currentFilter;
                    grd.DataSource = dv;
                    // The last sort order is applied again after the view is bound.
                    dv.Sort = this._lastSortOrder;
                }
                grd = null;

                // DO NOT SHOW ROW COUNT LABEL CHANGE WHEN SORTING GRID
                string settingValue = this._settingWordWrap;
                // ToggleGridWordWrap(false) overwrites _settingWordWrap and the pref with "0". The
                // cached value is therefore kept in settingValue and restored after formatting.
                this._settingWordWrap = "0";
                this.ToggleGridWordWrap(false);
                if (Operators.CompareString(oldFilterVal, this._currentFilter, false) != 0)
                {
                    this.FormatDataGrid();
                }
                this._settingWordWrap = settingValue;

                // Wrap is turned back on only when it was on before and the control has finished
                // loading. This call also saves the pref as "1" again.
                if (Operators.CompareString(this._settingWordWrap, "1", false) == 0 & this._isLoaded)
                {
                    this.ToggleGridWordWrap(true);
                }

                // Colors are applied first, then the menus, which also recalculate IsDeletedView,
                // and finally the count and filter labels.
                this.ColorByViewFormat();
                this.ShowHideMenuOptions();

                this.ShowRecordCount();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                MessageBox.Show("Invalid search filter (" + this._currentFilter + "); please re-select a column value to filter on and try again.", "Filter Error");
                ProjectData.ClearProjectError();
            }
        }
    }
}
