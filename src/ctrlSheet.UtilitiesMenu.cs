/*
 * Runs the sheet's utility menu and toolbar commands. Most of them raise a request event that
 * carries a `ref` reload flag along with the sheet's filter, sort order, table name or selected
 * keys, and reload the grid with `LoadData(true)` only when a handler sets that flag. Row moves,
 * renumbering and yes/no toggles first check `_allowEdit` and `HasData`. `ShowOrHideMoveButtons`
 * shows the Up, Down and Renumber controls only when `_autoNumFld` names a field. The Excel and
 * copy-cell commands work through the clipboard, and the handlers wrapped in try blocks log their
 * exceptions through `gLogs.WriteToLog` instead of letting them escape.
 */
namespace BaseCode6
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    // The toolbar and menu handlers the designer properties wire; each hands its work to the host
    // through the sheet's events, as the other handlers of this control do.
    internal partial class ctrlSheet : UserControl
    {
        private void btnUtils_Click(object sender, EventArgs e)
        {
            // The drop-down opens by itself; its items carry the actions.
        }

        private void miReload_Click(object sender, EventArgs e)
        {
            LoadData(true);
        }

        private void miResave_Click(object sender, EventArgs e)
        {
            // Passing false asks the host to resave without validation; the Resave and Validate
            // item passes true.
            ResaveTable(false);
        }

        private void miResaveValidate_Click(object sender, EventArgs e)
        {
            ResaveTable(true);
        }

        private void ResaveTable(bool useValidation)
        {
            // The flag starts false so that when no handler is attached (the `?.` skips the call)
            // nothing reloads; only the host can set it through `ref`.
            bool reloadData = false;
            // The current filter lets the host limit the resave to the rows the sheet is filtered
            // to.
            _RequestResaveTableEvent?.Invoke(ref reloadData, _currentFilter, useValidation);
            if (reloadData)
                LoadData(true);
        }

        private void miDeduplicate_Click(object sender, EventArgs e)
        {
            bool reloadData = false;
            // Works the same way as `ResaveTable`, without the validation flag.
            _RequestDeduplicateTableEvent?.Invoke(ref reloadData, _currentFilter);
            if (reloadData)
                LoadData(true);
        }

        private void miImport_Click(object sender, EventArgs e)
        {
            bool reloadData = false;
            // Import takes no filter, because it adds data rather than working on the displayed
            // rows.
            _RequestImportDataEvent?.Invoke(ref reloadData);
            if (reloadData)
                LoadData(true);
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            // Each export item sets exactly one of the three trailing flags: the first here for
            // the whole table, the second for the displayed rows, the third for the current
            // record.
            _RequestExportDataEvent?.Invoke("", "", true, false, false);
        }

        private void miExportRecord_Click(object sender, EventArgs e)
        {
            // The host exports the selected rows, or this record when it finds no selection.
            _RequestExportDataEvent?.Invoke("", CurrentRecordKeyID, false, false, true);
        }

        private void miExportDisplayed_Click(object sender, EventArgs e)
        {
            // Only this export passes the filter, so the host can export just the rows the sheet
            // shows.
            _RequestExportDataEvent?.Invoke(_currentFilter, "", false, true, false);
        }

        private void btnTextSearch_Click(object sender, EventArgs e)
        {
            _RequestTextSearchEvent?.Invoke();
        }

        private void miViewOnForm_Click(object sender, EventArgs e)
        {
            string recordKey = CurrentRecordKeyID;
            // An empty key means there is no current record, so no form is requested.
            if (recordKey.Length > 0)
                _RequestViewReadOnlyFormEvent?.Invoke(recordKey);
        }

        private void miShowAllFields_Click(object sender, EventArgs e)
        {
            ShowAllColumns();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // With no data there is nothing to copy, so neither the clipboard nor Excel is
                // touched.
                if (!HasData())
                    return;

                // With one row or none selected, the whole displayed sheet is copied.
                var dgv = DataGridView1;
                if (dgv.SelectedRows.Count <= 1)
                    dgv.SelectAll();

                // This is null when nothing can be copied, and the method then stops before
                // replacing the clipboard.
                var content = dgv.GetClipboardContent();
                if (content is null)
                    return;

                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(content, true);
                // When the Excel link cannot be started, a beep is the only signal, and the copied
                // rows stay on the clipboard.
                if (gMSExcel.InitializeExcelTalker(false))
                {
                    gMSExcel.PasteIntoNewWorkbook();
                }
                else
                {
                    Interaction.Beep();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void miCopyCell_Click(object sender, EventArgs e)
        {
            try
            {
                var cell = DataGridView1.CurrentCell;
                // Falls back to `_currentCellText` when the grid has no current cell or that
                // cell's value is null.
                string cellText = cell is not null && cell.Value is not null ? cell.Value.ToString() : _currentCellText;
                // `Clipboard.SetText` rejects an empty string, so empty text clears the clipboard
                // instead.
                if (cellText.Length > 0)
                {
                    Clipboard.SetText(cellText);
                }
                else
                {
                    Clipboard.Clear();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // false means up, so the row is swapped with the one at index - 1.
            MoveCurrentRow(false);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(true);
        }

        /// <summary>
        /// Swaps the auto-number value of the selected row with the row shown above or below it.
        /// </summary>
        private void MoveCurrentRow(bool moveDown)
        {
            try
            {
                // A move changes stored auto-number values, so it needs editing allowed as well as
                // data.
                if (!HasData() || !_allowEdit)
                    return;

                var dgv = DataGridView1;
                if (dgv.SelectedRows.Count == 0)
                    return;

                // Only the first selected row moves, even when several are selected.
                int rowIndex = dgv.SelectedRows[0].Index;
                int otherIndex = moveDown ? rowIndex + 1 : rowIndex - 1;
                // Row 0 moving up gives -1, and the last row moving down gives `Rows.Count`; both
                // stop here, so nothing moves past an end.
                if (otherIndex < 0 || otherIndex >= dgv.Rows.Count)
                    return;

                // The keys come from the `_keyField` column, so the host can find both records
                // whatever order the grid shows.
                string rowOneKey = dgv.Rows[rowIndex].Cells[_keyField].Value.ToString();
                string rowTwoKey = dgv.Rows[otherIndex].Cells[_keyField].Value.ToString();
                bool reloadData = false;
                _RequestSwapAutoNumberValuesEvent?.Invoke(ref reloadData, rowOneKey, rowTwoKey, moveDown, _tableName);
                if (reloadData)
                {
                    // The moved row is reselected after the reload.
                    _currentRecordKeyID = rowOneKey;
                    LoadData(true);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        private void miRenum1_Click_1(object sender, EventArgs e)
        {
            RenumberRows(1);
        }

        private void miRenum3_Click(object sender, EventArgs e)
        {
            RenumberRows(3);
        }

        private void miRenum5_Click(object sender, EventArgs e)
        {
            RenumberRows(5);
        }

        private void miRenumCustom_Click(object sender, EventArgs e)
        {
            string gapText = Interaction.InputBox("Enter the number to add between rows:", "Renumber - Custom", "10");
            // Cancel (empty text), "abc", "0" and "-3" all fail this check, and the rows are left
            // as they are.
            if (Information.IsNumeric(gapText) && Conversions.ToInteger(gapText) > 0)
                RenumberRows(Conversions.ToInteger(gapText));
        }

        /// <summary>
        /// Renumbers the auto-number field of the displayed rows in their displayed order.
        /// </summary>
        private void RenumberRows(int gapNo)
        {
            try
            {
                // Without an auto-number field there is nothing to renumber; this matches the
                // check in `ShowOrHideMoveButtons`.
                if (!HasData() || !_allowEdit || _autoNumFld.Length == 0)
                    return;

                var keyList = new ArrayList();
                // The host is called only when `GetKeyIDList` reports success; `keyList` then
                // holds the displayed rows' keys.
                if (GetKeyIDList(ref keyList, false))
                {
                    bool reloadData = false;
                    // The keys and `_lastSortOrder` give the host the displayed order, and `gapNo`
                    // is the step the custom prompt calls the number to add between rows.
                    _RequestRenumberAutoNumberFieldEvent?.Invoke(ref reloadData, _currentFilter, _lastSortOrder, keyList, gapNo, _tableName);
                    if (reloadData)
                        LoadData(true);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Up, Down and Renumber work on the auto-number field, so they show only when the table has one.
        /// </summary>
        private void ShowOrHideMoveButtons()
        {
            // Checks for null as well as empty, so the buttons hide even before an auto-number
            // field is set.
            bool showButtons = _autoNumFld is not null && _autoNumFld.Length > 0;
            sepUpDown.Visible = showButtons;
            btnUp.Visible = showButtons;
            sepRowDown.Visible = showButtons;
            btnDown.Visible = showButtons;
            sepRenumber.Visible = showButtons;
            btnRenumber.Visible = showButtons;
        }

        /// <summary>
        /// Toggles the yes/no field named in the menu item ("Toggle 'Field Name'") on the selected rows.
        /// </summary>
        private void ToggleYesNoValue(object sender, EventArgs e)
        {
            try
            {
                if (!_allowEdit || !HasData())
                    return;

                string fieldName;
                // The Active item is matched by reference and uses `mData.FLD_ACTIVE` directly
                // instead of parsing its text.
                if (ReferenceEquals(sender, miToggleActive))
                {
                    fieldName = mData.FLD_ACTIVE;
                }
                else
                {
                    // AddToggleFields wrote the field name between quotes with its underscores as spaces.
                    string itemText = ((ToolStripItem)sender).Text;
                    int firstQuote = itemText.IndexOf('\'');
                    // For "Toggle 'Is Paid'" the quotes sit at 7 and 15, so `Substring(8, 7)`
                    // gives "Is Paid" and the result is "Is_Paid".
                    fieldName = itemText.Substring(firstQuote + 1, itemText.LastIndexOf('\'') - firstQuote - 1).Replace(" ", "_");
                }

                // The toggle acts on every selected row, and with none selected the user is told
                // and nothing changes.
                var keyList = SelectedRowIDs();
                if (keyList.Count == 0)
                {
                    MessageBox.Show("Please select at least ONE row to update.", "No Records", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Stores the current key, as `MoveCurrentRow` does, so the reload returns to the
                // same record.
                _currentRecordKeyID = CurrentRecordKeyID;
                bool reloadData = false;
                _RequestToggleYesNoEvent?.Invoke(ref reloadData, keyList, _tableName, fieldName);
                if (reloadData)
                    LoadData(true);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }
    }
}
