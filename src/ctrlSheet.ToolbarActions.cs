/*
 * Handles the sheet grid's toolbar and right-click menu actions: adding and removing per-field
 * toggle entries, print, copy and batch-edit requests, jumping to a column, gathering email
 * addresses, column alignment, color preferences, text reformatting and background color. Record
 * changes are not made here. Each one raises a request event to the host with a ref bool, and when
 * the host sets it to true, LoadData(true) reloads the grid. The methods share the sheet's state:
 * _tableName, _keyField, _currentRecordKeyID, _currentFilter, _allowEdit, _userPrefsKey and the
 * color fields that mirror the saved preferences. Each handler catches its own exceptions and logs
 * them through gLogs, so a failed action leaves the control running.
 */
namespace BaseCode6
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    internal partial class ctrlSheet : UserControl
    {
        /// <summary> Add fields with "chktxt" as their control type to right-click menu for toggling on/off. </summary>
        private void AddToggleFields()
        {
            // Holds the names of the yes/no fields found; it is cleared in the finally block
            // whether or not the scan fails.
            var itemList = new ArrayList();

            try
            {
                int index;

                // FIND FIELDS THAT ARE "CHKTXT" CONTROLS (YES/NO FIELDS)
                if (_ctrls != null)
                {
                    // _ctrls and _flds are parallel arrays: the control type at an index in _ctrls
                    // belongs to the field at the same index in _flds, so the loop runs to the
                    // upper bound inclusive.
                    var loopTo = _ctrls.GetUpperBound(0);
                    for (index = 0; index <= loopTo; index++)
                    {
                        // CompareString with false is a case-sensitive (binary) comparison that
                        // returns 0 on a match, so only the exact text "chktxt" qualifies.
                        if (Operators.CompareString(_ctrls[index], "chktxt", false) == 0)
                        {
                            string strFldName = _flds[index];
                            // The delete and active fields are left out; the active flag has its
                            // own fixed "Toggle Is Active" item, which RemoveToggleFields keeps
                            // and miToggleActive_Click handles.
                            if (Operators.CompareString(strFldName, mData.FLD_DELETE, false) != 0 && Operators.CompareString(strFldName, mData.FLD_ACTIVE, false) != 0)
                                itemList.Add(_flds[index]);
                        }
                    }
                }

                // IF NO ADDITIONAL YES/NO FIELDS, EXIT METHOD
                if (itemList.Count <= 0)
                    return;

                // LOOP THROUGH YES/NO FIELDS AND CREATE TOGGLE OPTIONS
                var cms = mnuCols;
                {
                    // withBlock and cms both refer to mnuCols.
                    var withBlock = cms;
                    // Each field gets one new menu item. Blank names are skipped.
                    foreach (var item in itemList)
                    {
                        string field = Conversions.ToString(item);
                        if (field.Length > 0)
                        {
                            var loopTo1 = withBlock.Items.Count - 1;
                            // Scans for the separator named sepSummary and inserts at its current
                            // index, which pushes the separator down. Example: with the separator
                            // at 5, the first field goes to 5 and the separator moves to 6, so the
                            // second field goes to 6. The toggles therefore appear above the
                            // separator in itemList order. If no item has that name, nothing is
                            // added for the field.
                            for (index = 0; index <= loopTo1; index++)
                            {
                                if (Operators.CompareString(withBlock.Items[index].Name, "sepSummary", false) == 0)
                                {
                                    var newToggle = new ToolStripMenuItem();
                                    // Underscores are shown as spaces, so a field "Is_Paid"
                                    // becomes "Toggle 'Is Paid'". The "Toggle" prefix is what
                                    // RemoveToggleFields uses to find these items later, and every
                                    // one of them shares the ToggleYesNoValue handler.
                                    newToggle.Text = "Toggle '" + field.Replace("_", " ") + "'";
                                    newToggle.Click += ToggleYesNoValue;
                                    mnuCols.Items.Insert(index, newToggle);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError bracket the log call so the Visual Basic
                // Err state matches the caught exception while it is written to the log.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
            finally
            {
                // Runs after both a normal finish and a logged failure.
                itemList.Clear();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing is left to the host, which receives the current record key and table name.
            // With no subscriber, the null-conditional call does nothing.
            _RequestPrintReportsEvent?.Invoke(_currentRecordKeyID, _tableName);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            CopyRecord();
        }

        private void CopyRecord()
        {
            // The filter is captured before the copy request so that the value in effect at the
            // click is the one restored for the reload, whatever changes during the event.
            string currLastFilter = _currentFilter;
            try
            {
                var dgv = DataGridView1;
                if (dgv.SelectedRows.Count > 0)
                {
                    // Only the first entry of SelectedRows is copied, even when several rows are
                    // selected. Its key comes from the _keyField column.
                    string recordID = dgv.SelectedRows[0].Cells[_keyField].Value.ToString();
                    // An empty key or a sheet without edit permission makes this a silent no-op.
                    if (recordID.Length > 0 && _allowEdit)
                    {
                        bool blnCopyMade = false;
                        // The host reports success by setting blnCopyMade to true. It stays false
                        // if no one subscribes, so no reload happens.
                        _RequestCopyRecordEvent?.Invoke(ref blnCopyMade, recordID, _tableName);
                        if (blnCopyMade)
                        {
                            // The flag tells LoadData to keep the restored filter. The current key
                            // is set to the source record's ID before the reload, and the flag is
                            // reset afterwards so later loads behave normally.
                            _preserveCurrentFilter = true;
                            _currentRecordKeyID = recordID;
                            _currentFilter = currLastFilter;
                            LoadData(true);
                            _preserveCurrentFilter = false;
                        }
                    }
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miBatchEdit_Click(object sender, EventArgs e)
        {
            BeginBatchEdit(false);
        }

        private void miBatchEditCopy_Click(object sender, EventArgs e)
        {
            BeginBatchEdit(true);
        }

        /// <summary>
        /// isCopyFunction tells the host whether the batch-edit menu or the batch-edit-copy menu
        /// was used. The value is passed through unchanged.
        /// </summary>
        private void BeginBatchEdit(bool isCopyFunction)
        {
            try
            {
                // An empty grid or an empty selection gets an explanatory message instead of a
                // request.
                if (HasData())
                {
                    var idList = SelectedRowIDs();
                    if (idList.Count > 0)
                    {
                        // The key field is refreshed from the CurrentRecordKeyID property before
                        // the host is asked to batch edit.
                        _currentRecordKeyID = CurrentRecordKeyID;
                        // Without edit permission nothing happens, and no message is shown.
                        if (_allowEdit)
                        {
                            bool blnBatchUpdate = false;
                            // idList holds the key strings of every selected row, from
                            // SelectedRowIDs.
                            _RequestBatchEditEvent?.Invoke(ref blnBatchUpdate, idList, isCopyFunction, _tableName);
                            if (blnBatchUpdate)
                                LoadData(true);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select at least ONE row to edit.", "No Records", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("There is no data in this worksheet.", "No Records", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns the key values of the selected rows in the order of the SelectedRows collection,
        /// skipping empty keys. If an exception occurs, it is logged and the IDs collected so far
        /// are returned, so the list may be partial but is never null.
        /// </summary>
        internal ArrayList SelectedRowIDs()
        {
            var sa = new ArrayList();
            int i = 0;
            try
            {
                var dgv = DataGridView1;
                if (dgv.SelectedRows.Count > 0)
                {
                    var loopTo = dgv.SelectedRows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        // Each row's key is read from the _keyField column and converted to a
                        // string.
                        string myKeyID = dgv.SelectedRows[i].Cells[_keyField].Value.ToString();
                        if (myKeyID.Length > 0)
                            sa.Add(myKeyID);
                    }
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }

            return sa;
        }

        /// <summary>
        /// Collects the key of every row in the grid's Rows collection, whether or not the row is
        /// selected, skipping the new-row placeholder and empty keys. As with SelectedRowIDs, a
        /// failure is logged and the partial list is returned.
        /// </summary>
        private ArrayList DisplayedRowIDs()
        {
            var idList = new ArrayList();
            int i = 0;
            try
            {
                var dgv = DataGridView1;
                if (dgv.Rows.Count > 0)
                {
                    var loopTo = dgv.Rows.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (!dgv.Rows[i].IsNewRow)
                        {
                            string myKeyID = dgv.Rows[i].Cells[_keyField].Value.ToString();
                            if (myKeyID.Length > 0)
                                idList.Add(myKeyID);
                        }
                    }
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }

            return idList;
        }

        private void btnGoToColumn_Click(object sender, EventArgs e)
        {
            string[] fldName = null;
            string[] fldHdr = null;
            var choices = new ArrayList();
            int maxLen = 0;
            int i = 0;
            try
            {
                var dgv = DataGridView1;
                // Layout is suspended while every column's style is touched. ResumeLayout is in
                // the finally block so the grid always resumes.
                dgv.SuspendLayout();
                // The expression Count - 1 + 1 is simply the column count, so each array has one
                // slot per column.
                fldName = new string[dgv.Columns.Count - 1 + 1];
                fldHdr = new string[dgv.Columns.Count - 1 + 1];

                var loopTo = dgv.Columns.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    // Every column's back color goes back to the row default, which clears the
                    // highlight left by an earlier go-to.
                    dgv.Columns[i].DefaultCellStyle.BackColor = dgv.RowsDefaultCellStyle.BackColor;
                    if (dgv.Columns[i].HeaderText.Length > maxLen)
                        maxLen = dgv.Columns[i].HeaderText.Length;
                    fldName[i] = dgv.Columns[i].Name;
                    fldHdr[i] = dgv.Columns[i].HeaderText;
                }

                // Headers are padded to the longest header plus three spaces so the names in
                // parentheses line up. Example: if the longest header is 11 characters, maxLen
                // becomes 14, and header "Name" for column "CustName" becomes "Name" plus 10
                // spaces plus "(CustName)".
                maxLen = maxLen + 3;
                var loopTo1 = fldName.GetUpperBound(0);
                for (i = 0; i <= loopTo1; i++)
                    choices.Add((object)(fldHdr[i] + Strings.Space(maxLen - fldHdr[i].Length) + "(" + fldName[i] + ")"));
                string selCol = gDialogs.ShowListBox(choices, "", "Choose Column to Go To", true, false, true, false);
                // An empty result from the list dialog is treated as no choice, and the grid is
                // left as it is.
                if (selCol.Length > 0)
                {
                    // The column name is taken after the last "(", so parentheses inside a header
                    // do no harm. Example: "Amount (USD)   (Amt_USD)" gives "Amt_USD)", and the
                    // next line strips it to "Amt_USD".
                    selCol = selCol.Substring(selCol.LastIndexOf("(") + 1);
                    selCol = selCol.Replace(")", "").Trim();
                    // A hidden column is made visible and tinted with the current selection color.
                    // It is then scrolled to become the first displayed column.
                    dgv.Columns[selCol].Visible = true;
                    dgv.Columns[selCol].DefaultCellStyle.BackColor = _selectionBackClr;
                    dgv.FirstDisplayedScrollingColumnIndex = dgv.Columns[selCol].Index;
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
            finally
            {
                choices.Clear();
                fldName = null;
                fldHdr = null;
                DataGridView1.ResumeLayout();
            }
        }

        private void miEmailCopyToText_Click(object sender, EventArgs e)
        {
            // Lowercased, trimmed and de-duplicated addresses come from FindEmailAddresses. The
            // text below is built from them and both written to a temporary file and put on the
            // clipboard.
            var filterStrings = FindEmailAddresses();
            string thisGroup = "";
            string allText = "";
            var groupList = new ArrayList();

            int i = 0;
            int groupCounter = 0;
            try
            {
                // With no addresses, this returns without a message, unlike the clipboard-only
                // handler.
                if (filterStrings.Count <= 0)
                    return;

                // FIRST SET OF GROUPS OF EMAILS
                var loopTo = filterStrings.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    // Blank entries are skipped and do not count toward a group.
                    if (filterStrings[i].ToString().Trim().Length > 0)
                    {
                        groupCounter += 1;
                        // The counter is raised before the address is appended. A full group of 50
                        // is flushed on the 51st address, which starts the next group.
                        if (groupCounter > 50)
                        {
                            if (thisGroup.Length > 0)
                            {
                                groupList.Add(thisGroup);
                                allText = allText + thisGroup;
                            }

                            thisGroup = "";
                            groupCounter = 1;
                        }

                        // Each address is followed by "; ", including the last one in a group.
                        // Example: 120 addresses give groups of 50, 50 and 20.
                        thisGroup = thisGroup + filterStrings[i].ToString().Trim() + "; ";
                    }
                }

                // ADD ANY EXTRA EMAILS FROM LAST GROUP
                if (thisGroup.Length > 0)
                {
                    groupList.Add(thisGroup);
                    allText = allText + thisGroup;
                }

                string filename = gFiles.CreateTempDirTempFile(".txt", "Email_List");
                // AppendAllText creates the file if needed. The header line goes only to the file,
                // while fullText goes to both the file and the clipboard.
                File.AppendAllText(filename, "ALL DATA BELOW HAS BEEN COPIED TO THE WINDOWS CLIPBOARD\r\n\r\n");
                // The count in the heading is the size of the whole list returned by
                // FindEmailAddresses.
                string fullText = "ALL ADDRESSES (" + filterStrings.Count.ToString() + "):\r\n\r\n" + allText + "\r\n\r\n";
                if (groupList.Count > 0)
                {
                    fullText = fullText + "\r\nADDRESSES in groups of 50 or less (for sending via Outlook):\r\n\r\n";
                    foreach (var group in groupList)
                    {
                        string sGroup = Conversions.ToString(group);
                        fullText = fullText + sGroup + "\r\n\r\n";
                    }
                }

                File.AppendAllText(filename, fullText);
                // The file is opened and the clipboard set only if the file exists. The beep is
                // the confirmation.
                if (File.Exists(filename))
                {
                    gFiles.LaunchFile(filename, 0);
                    Clipboard.SetText(fullText);
                    Interaction.Beep();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miEmailCopyToSS_Click(object sender, EventArgs e)
        {
            // Exports the addresses to a two-column spreadsheet and opens it, then puts the same
            // addresses on the clipboard as a fallback.
            var filterStrings = FindEmailAddresses();
            try
            {
                if (filterStrings.Count <= 0)
                    return;

                string allText = "";
                // Field names and their types are pipe-separated strings paired by position:
                // Item_No is INT and Email_Address is VARCHAR.
                string cbFields = "Item_No|Email_Address";
                string cbAttribute = "INT|VARCHAR";
                var dt = mData.CreateEmptyTable(ref cbFields, ref cbAttribute, "Email_Info");
                int i = 0;
                var loopTo = filterStrings.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (filterStrings[i].ToString().Trim().Length > 0)
                    {
                        var dr = dt.NewRow();
                        // Item_No is the 1-based position of the address in the list, so the third
                        // address gets 3.
                        dr["Item_No"] = i + 1;
                        dr["Email_Address"] = filterStrings[i].ToString().Trim();
                        dt.Rows.Add(dr);
                        allText = allText + filterStrings[i].ToString().Trim() + "; ";
                    }
                }

                // The file extension comes from gMSExcel.GetExcelExtensionByVersion, and the file
                // is created in the temporary directory.
                string filename = gFiles.CreateTempDirTempFile(gMSExcel.GetExcelExtensionByVersion(), "Email_Info");
                gMSExcel.ExportDataToSpreadsheet(ref dt, filename, "Email_Info", false, false, false);
                if (File.Exists(filename))
                {
                    gFiles.LaunchFile(filename, 0);
                }
                else
                {
                    MessageBox.Show("An unidentified error creating the spreadsheet has occurred; click 'OK' to close this dialog, then open a new Excel spreadsheet and use Ctrl+V (Paste) to paste the email addresses into a worksheet.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The clipboard is set whether or not the spreadsheet file appeared, which is what
                // the error message's paste instructions rely on.
                Clipboard.SetText(allText);
                dt = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miEmailCopyClipboard_Click(object sender, EventArgs e)
        {
            var filterStrings = FindEmailAddresses();
            string allText = "";
            int i = 0;
            try
            {
                // Unlike the other email handlers, entries are joined without trimming. Each one
                // is followed by "; ".
                if (filterStrings.Count > 0)
                {
                    var loopTo = filterStrings.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (filterStrings[i].ToString().Length > 0)
                            allText = allText + filterStrings[i].ToString() + "; ";
                    }
                }

                // An empty result produces a message instead of clearing the clipboard.
                if (allText.Length > 0)
                {
                    Clipboard.SetText(allText);
                    Interaction.Beep();
                }
                else
                {
                    MessageBox.Show("There are no email addresses contained in the display data.", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private ArrayList FindEmailAddresses()
        {
            var aa = new ArrayList();
            int i = 0;
            int j = 0;
            try
            {
                var dgv = DataGridView1;
                var loopTo = dgv.Columns.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (dgv.Columns[i].Name.ToLower().Contains("email"))
                    {
                        var loopTo1 = dgv.Rows.Count - 1;
                        for (j = 0; j <= loopTo1; j++)
                        {
                            string emailAddr = dgv.Rows[j].Cells[i].Value.ToString().ToLower();
                            emailAddr = emailAddr.Trim();
                            if (emailAddr.Contains("@") && !emailAddr.StartsWith("@") & !emailAddr.EndsWith("@"))
                            {
                                if (!aa.Contains(emailAddr))
                                    aa.Add(emailAddr);
                            }
                        }
                    }
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // On failure the list is emptied, so callers see no addresses rather than a
                // partial set.
                aa.Clear();
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }

            return aa;
        }

        private void miWordWrap_Click(object sender, EventArgs e)
        {
            ToggleWordWrap();
        }

        private void miAlignCenter_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = DataGridView1;
                // Only the current cell's column changes. Its cells and header are both centered,
                // then SaveSettings persists it because _saveAlignments is set.
                if (dgv.CurrentCell != null)
                {
                    int colIndex = dgv.CurrentCell.ColumnIndex;
                    dgv.Columns[colIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv.Columns[colIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    _saveAlignments = true;
                    SaveSettings();
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miAlignClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing empties the saved SheetColAlign preference and turns off alignment
                // saving. Alignments already on screen stay until the page is reopened, as the
                // message says.
                if (MessageBox.Show("Do you want to clear all custom column text alignments?", "Clear Custom Alignments?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    gPrefs.UserPrefSave(_userPrefsKey, "SheetColAlign", "");
                    _saveAlignments = false;
                    MessageBox.Show("Your changes will take place the next time you open this page.", "Changes Saved!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miAlignLeft_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = DataGridView1;
                if (dgv.CurrentCell != null)
                {
                    // Same steps as center alignment, with MiddleLeft.
                    int colIndex = dgv.CurrentCell.ColumnIndex;
                    dgv.Columns[colIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgv.Columns[colIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    _saveAlignments = true;
                    SaveSettings();
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miAlignRight_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = DataGridView1;
                if (dgv.CurrentCell != null)
                {
                    // Same steps as center alignment, with MiddleRight.
                    int colIndex = dgv.CurrentCell.ColumnIndex;
                    dgv.Columns[colIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns[colIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _saveAlignments = true;
                    SaveSettings();
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miColorsAltBgrnd_Click(object sender, EventArgs e)
        {
            try
            {
                var clr = DataGridView1.AlternatingRowsDefaultCellStyle.BackColor;
                // The color dialog opens on the current alternating color. The chosen color is
                // applied, mirrored in _altBackColor and saved as an ARGB integer string, so white
                // is stored as "-1".
                clr = gDialogs.ShowColorDialog(clr);
                DataGridView1.AlternatingRowsDefaultCellStyle.BackColor = clr;
                _altBackColor = clr;
                gPrefs.UserPrefSave(_userPrefsKey, "AlternateRowBackColor", clr.ToArgb().ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miColorsAltClear_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = DataGridView1;
                // Making the alternating style match the normal row style removes the banding.
                // Both preferences are saved empty, and the mirror fields follow.
                dgv.AlternatingRowsDefaultCellStyle.BackColor = dgv.RowsDefaultCellStyle.BackColor;
                dgv.AlternatingRowsDefaultCellStyle.ForeColor = dgv.RowsDefaultCellStyle.ForeColor;
                _altBackColor = dgv.RowsDefaultCellStyle.BackColor;
                _altForeColor = dgv.RowsDefaultCellStyle.ForeColor;
                dgv = null;
                gPrefs.UserPrefSave(_userPrefsKey, "AlternateRowBackColor", "");
                gPrefs.UserPrefSave(_userPrefsKey, "AlternateRowForeColor", "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miColorsAltText_Click(object sender, EventArgs e)
        {
            var clr = DataGridView1.AlternatingRowsDefaultCellStyle.ForeColor;
            try
            {
                // The dialog is seeded with the current alternating text color. The result is
                // applied, mirrored in _altForeColor and saved as an ARGB integer string.
                clr = gDialogs.ShowColorDialog(clr);
                DataGridView1.AlternatingRowsDefaultCellStyle.ForeColor = clr;
                _altForeColor = clr;
                gPrefs.UserPrefSave(_userPrefsKey, "AlternateRowForeColor", clr.ToArgb().ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miColorsSelBackgrnd_Click(object sender, EventArgs e)
        {
            var clr = DataGridView1.DefaultCellStyle.SelectionBackColor;
            try
            {
                // The new selection background is also stored in _selectionBackClr, which
                // btnGoToColumn_Click uses to tint the column it jumps to.
                clr = gDialogs.ShowColorDialog(clr);
                DataGridView1.DefaultCellStyle.SelectionBackColor = clr;
                _selectionBackClr = clr;
                gPrefs.UserPrefSave(_userPrefsKey, "SelectionBackColor", clr.ToArgb().ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miColorsSelClear_Click(object sender, EventArgs e)
        {
            try
            {
                // The default selection color is recomputed first so the grid gets the fresh
                // _selectionBackClrDefault. The text color resets to black, and both preferences
                // are saved empty.
                SetDefaultSelectionColor();
                var dgv = DataGridView1;
                dgv.DefaultCellStyle.SelectionBackColor = _selectionBackClrDefault;
                dgv.DefaultCellStyle.SelectionForeColor = Color.Black;
                _selectionForeClr = Color.Black;
                gPrefs.UserPrefSave(_userPrefsKey, "SelectionBackColor", "");
                gPrefs.UserPrefSave(_userPrefsKey, "SelectionForeColor", "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void SetDefaultSelectionColor()
        {
            try
            {
                // The default is the preferred grid selection color passed to gImages.LightenColor
                // with 0.9. The current selection color is reset to that default too, so the go-to
                // highlight follows.
                var selClr = gPrefs.PrefGridSelectionColor;
                _selectionBackClrDefault = gImages.LightenColor(selClr, 0.9f);
                _selectionBackClr = _selectionBackClrDefault;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miColorsSelText_Click(object sender, EventArgs e)
        {
            var clr = DataGridView1.DefaultCellStyle.SelectionForeColor;
            try
            {
                // The selection text color is applied, mirrored in _selectionForeClr and saved as
                // an ARGB integer string.
                clr = gDialogs.ShowColorDialog(clr);
                DataGridView1.DefaultCellStyle.SelectionForeColor = clr;
                _selectionForeClr = clr;
                gPrefs.UserPrefSave(_userPrefsKey, "SelectionForeColor", clr.ToArgb().ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns the names of visible columns whose value type name contains "String", such as
        /// System.String. These are the only columns offered for text reformatting. A failure
        /// empties the list without logging.
        /// </summary>
        private ArrayList ReadTextColumns()
        {
            var aa = new ArrayList();
            int i = 0;
            try
            {
                var dgv = DataGridView1;
                var loopTo = dgv.Columns.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (dgv.Columns[i].Visible && dgv.Columns[i].ValueType.ToString().Contains("String") | dgv.Columns[i].ValueType.ToString().Contains("String"))
                        aa.Add(dgv.Columns[i].Name);
                }

                dgv = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                aa.Clear();
                ProjectData.ClearProjectError();
            }

            return aa;
        }

        private void miUpperCase_Click(object sender, EventArgs e)
        {
            // Each reformat menu item passes a format key and a dialog title. The key travels
            // unchanged in the text formatting request.
            FormatTextInColumn("upper", "Choose Columns To Reformat to UPPER CASE");
        }

        private void miLowerCase_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("lower", "Choose Columns To Reformat to LOWER CASE");
        }

        private void miProperCase_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("proper", "Choose Columns To Reformat to PROPER CASE");
        }

        private void miFormatPhoneDash_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("phone-", "Choose Columns To Reformat as Phone Number:  000-000-0000");
        }

        private void miFormatPhoneParen_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("phone(", "Choose Columns To Reformat as Phone Number:  (000)000-0000");
        }

        private void miFormatZipCode_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("zip", "Choose Columns To Reformat in Zip Code format: 00000-0000");
        }

        private void miSSN_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("ssn", "Choose Columns To Reformat as Social Security Numbers (000-00-0000)");
        }

        private void miEIN_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("ein", "Choose Columns To Reformat as Federal ID Numbers (00-0000000)");
        }

        private void miFindReplace_Click(object sender, EventArgs e)
        {
            FormatTextInColumn("findreplace", "Choose Columns To Search for Find/Replace Feature");
        }

        private void FormatTextInColumn(string formatTxt, string userPrompt)
        {
            try
            {
                // Reformatting is refused silently when the sheet does not allow edits, when there
                // are no visible text columns, or when the user checks none.
                if (!_allowEdit)
                    return;

                // READ THE DGV COLUMN NAMES INTO ARRAY
                var columnList = ReadTextColumns();
                if (columnList.Count <= 0)
                    return;

                // LIST COLUMNS IN DGV; LET USER CHOOSE COLUMNS TO REFORMAT
                var selList = gDialogs.ShowCheckListBox(columnList, (ArrayList)null, userPrompt, false, false, false);
                if (selList.Count <= 0)
                    return;

                // GET ID NUMBER AND DATABASE FILTER STRING
                string recordID = _currentRecordKeyID;
                // The request is scoped by the sheet's current filter string rather than by
                // selected rows. With an empty filter, nothing is requested and no message is
                // shown.
                string filterString = _currentFilter;
                bool dataWasUpdated = false;
                if (filterString.Length > 0)
                {
                    // The host gets the filter, the checked column names, the format key and the
                    // table name. It sets dataWasUpdated to true to trigger a reload.
                    _RequestTextFormattingEvent?.Invoke(ref dataWasUpdated, filterString, selList, formatTxt, _tableName);

                    if (dataWasUpdated)
                        LoadData(true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miCustomColor_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is seeded with the grid's current background. The chosen color goes
                // to UpdateBackColor as an ARGB integer string, which applies it and saves it for
                // this table.
                var tableColor = DataGridView1.BackgroundColor;
                UpdateBackColor(gDialogs.ShowColorDialog(tableColor).ToArgb().ToString());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miDefaultColor_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes the form's preferred back color as this table's saved preference. The
                // grid's BackgroundColor itself is set through UpdateBackColor.
                string clrDefaultColor = gPrefs.PrefFormBackColor.ToArgb().ToString();
                gPrefs.PrefFormBackColorByTableSave(_tableName, clrDefaultColor);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// newColor is an ARGB integer in string form, such as "-1" for white. An empty string
        /// shows the preferred form back color, and the same string, empty or not, is saved per
        /// table. A non-numeric value makes Conversions.ToInteger throw, so the failure is logged
        /// and nothing is saved.
        /// </summary>
        internal void UpdateBackColor(string newColor)
        {
            try
            {
                var dgv = DataGridView1;
                if (newColor.Length > 0)
                    dgv.BackgroundColor = Color.FromArgb(Conversions.ToInteger(newColor));
                else
                    dgv.BackgroundColor = gPrefs.PrefFormBackColor;
                dgv.Refresh();
                dgv = null;
                gPrefs.PrefFormBackColorByTableSave(_tableName, newColor);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Removes the per-field toggle items added by AddToggleFields so that running it again
        /// does not duplicate them. The fixed "Toggle Is Active" item is kept.
        /// </summary>
        private void RemoveToggleFields()
        {
            int i = 0;
            try
            {
                var cms = mnuCols;
                {
                    var withBlock = cms;
                    // The walk starts at the last item and moves toward the top, so removals do
                    // not shift the indices still to be visited. It stops at the separator named
                    // sepViewOnForm, leaving the items above it untouched.
                    i = withBlock.Items.Count - 1;
                    while (i >= 0)
                    {
                        if (withBlock.Items[i].Text.StartsWith("Toggle") && Operators.CompareString(withBlock.Items[i].Text, "Toggle Is Active", false) != 0)
                        {
                            withBlock.Items.RemoveAt(i);
                        }

                        if (Operators.CompareString(withBlock.Items[i].Name, "sepViewOnForm", false) == 0)
                        {
                            break;
                        }

                        i -= 1;
                    }
                }

                cms = null;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true);
                ProjectData.ClearProjectError();
            }
        }

        private void miToggleActive_Click(object sender, EventArgs e)
        {
            // The fixed active toggle uses the same ToggleYesNoValue handler as the per-field
            // toggle items. The sender is passed through so the handler receives the clicked item.
            ToggleYesNoValue(RuntimeHelpers.GetObjectValue(sender), e);
        }
    }
}
