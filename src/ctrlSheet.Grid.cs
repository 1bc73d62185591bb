#pragma warning disable 1591

using System;
using Microsoft.VisualBasic;

namespace BaseCode6
{
    internal partial class ctrlSheet
    {
        private void ColorByViewFormat()
        {
            int n = 0;

            try
            {
                System.Windows.Forms.DataGridView dg = DataGridView1;

                // The deleted view swaps to a red-on-white scheme, including the control
                // background, so it can't be mistaken for the live list.
                if (IsDeletedView)
                {
                    dg.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    dg.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dg.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                    dg.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Red;
                    dg.AlternatingRowsDefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    dg.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                    BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    dg.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    dg.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dg.DefaultCellStyle.SelectionBackColor = _selectionBackClr;
                    dg.DefaultCellStyle.SelectionForeColor = _selectionForeClr;
                    dg.AlternatingRowsDefaultCellStyle.BackColor = _altBackColor;
                    dg.AlternatingRowsDefaultCellStyle.ForeColor = _altForeColor;

                    int FontSize = 9;
                    int columnlen = checked(dg.Columns.Count - 1);
                    for (n = 0; n <= columnlen; n = checked(n + 1))
                    {
                        string colname = dg.Columns[n].Name;
                        // URL columns get underline and _URLFontClr here.
                        // DataGridView1_DoubleClick depends on that colour to treat a cell as a
                        // link.
                        if (_URLColumns.Contains(colname))
                        {
                            dg.Columns[n].CellTemplate.Style.ForeColor = _URLFontClr;
                            dg.Columns[n].CellTemplate.Style.Font = new System.Drawing.Font(dg.Font.Name, FontSize, System.Drawing.FontStyle.Underline);
                        }
                    }

                    BackColor = _statusBackcolor;
                }
                dg = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_CellMouseMove(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            int n = e.ColumnIndex;
            try
            {
                if (n > -1)
                {
                    _colToHide = n;
                    _curColIdx = n;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            string keyindex = "";

            string[] keys = null;

            int n = e.ColumnIndex;

            try
            {
                if (n <= -1)
                {
                    return;
                }
                _curColIdx = n;

                System.Windows.Forms.DataGridView dg = DataGridView1;
                _lastScrollPos = dg.HorizontalScrollingOffset;

                if (dg.CurrentCell is not null)
                {
                    string fldname = dg.Columns[e.ColumnIndex].Name;


                    // Any grid sort order other than Descending, including None, yields an
                    // ascending key for the clicked column.
                    if (dg.SortOrder != System.Windows.Forms.SortOrder.Descending)
                    {
                        keyindex = fldname + " ASC";
                    }
                    else
                    {
                        keyindex = fldname + " DESC";
                    }

                    keys = new[] { "" };

                    int n2 = 0;
                    if (_customSortOrder.Length > 0)
                    {
                        if (_customSortOrder.Contains(","))
                        {
                            keys = _customSortOrder.Split(',');
                        }
                        else
                        {
                            keys[0] = _customSortOrder;
                        }
                    }

                    int ubound = keys.GetUpperBound(0);
                    for (n2 = 0; n2 <= ubound; n2 = checked(n2 + 1))
                    {
                        keys[n2] = keys[n2].Trim();

                        // Toggle the direction of a key already on this column, so clicking a
                        // sorted header flips it in place and keeps its position in the
                        // multi-column order. For example, "Name ASC, Date DESC" with a click on
                        // Date becomes "Name ASC, Date ASC".
                        if ((keys[n2] ?? "") == (fldname + " DESC" ?? ""))
                        {
                            keys[n2] = fldname + " ASC";
                        }
                        else if ((keys[n2] ?? "") == (fldname + " ASC" ?? ""))
                        {
                            keys[n2] = fldname + " DESC";
                        }
                    }
                    // Keys are joined with "|" rather than "," so that empty entries can be
                    // collapsed and trimmed below before the final ", " separator goes back in.
                    // With no custom order, keys is { "" }, the join gives "", and the new key
                    // then becomes the whole order.
                    _customSortOrder = string.Join("|", keys);

                    // A column not yet in the order is appended as the lowest-priority key.
                    // Clicking Qty on "Name ASC, Date ASC" gives "Name ASC|Date ASC|Qty ASC".
                    if (Array.IndexOf(keys, keyindex) == -1)
                    {
                        if (_customSortOrder.Length > 0)
                        {
                            _customSortOrder = _customSortOrder + "|" + keyindex;
                        }
                        else
                        {
                            _customSortOrder = keyindex;
                        }
                    }

                    keys = null;
                    // Each Replace pass halves runs of pipes left by empty keys. Two passes
                    // collapse up to four in a row: "||||" becomes "||", then "|".
                    _customSortOrder = _customSortOrder.Replace("||", "|");
                    _customSortOrder = _customSortOrder.Replace("||", "|");
                    _customSortOrder = _customSortOrder.TrimStart('|');
                    _customSortOrder = _customSortOrder.TrimEnd('|');
                    _customSortOrder = _customSortOrder.Replace("|", ", ");

                    _lastSortOrder = _customSortOrder;
                    SetSortOrder(_customSortOrder);
                }
                dg = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void miDefaultSort_Click(object sender, EventArgs e)
        {
            // Clearing the custom order means the next header click starts a fresh multi-column
            // sort.
            _customSortOrder = "";
            _lastSortOrder = _defSortOrder;

            SetSortOrder(_defSortOrder);
        }

        private void SetSortOrder(string sortOrderText)
        {
            var regfont = new System.Drawing.Font(Font.Name, Font.Size, System.Drawing.FontStyle.Regular);
            var boldfont = new System.Drawing.Font(Font.Name, Font.Size, System.Drawing.FontStyle.Bold);

            string keyIDValue = "";

            // An empty sort text leaves the current sort, headers and scroll position untouched.
            if (sortOrderText.Length <= 0)
            {
                return;
            }

            System.Windows.Forms.DataGridView dg = DataGridView1;
            // The key of the selected row is read before re-sorting, because the DataView sort
            // moves rows. The row is looked up again afterwards.
            if (dg.Rows.Count > 0)
            {
                if ((dg.SelectedRows.Count > 0) & (_keyField.Length > 0))
                {
                    keyIDValue = dg.SelectedRows[0].Cells[_keyField].Value.ToString();
                }

                // This cast only works when the grid is bound directly to a DataView. Any other
                // data source throws here, and SetSortOrder has no catch of its own.
                System.Data.DataView dv = (System.Data.DataView)dg.DataSource;
                dv.Sort = sortOrderText;
                dg.DataSource = dv;
                FormatDataGrid();

                int hdrIdx = 0;
                int columnlen = 0;
                int n2 = 0;
                var keys = sortOrderText.Split(',');
                int columnlen1 = checked(dg.Columns.Count - 1);
                for (columnlen = 0; columnlen <= columnlen1; columnlen = checked(columnlen + 1))
                {
                    if (dg.Columns[columnlen].Visible)
                    {
                        string colname = dg.Columns[columnlen].Name;
                        string hdrtext = dg.Columns[columnlen].HeaderText;
                        // Strip stars from an earlier sort first, so repeated sorts never stack
                        // markers on a header.
                        hdrtext = hdrtext.TrimEnd('*').Trim();
                        dg.Columns[columnlen].HeaderText = hdrtext;
                        dg.Columns[columnlen].HeaderCell.Style.Font = regfont;

                        // Bold is applied on a plain substring match, so a column whose name is
                        // contained in another sorted name is also bolded. The star needs a key
                        // that starts with the exact name followed by a space.
                        if (sortOrderText.Contains(colname))
                        {
                            dg.Columns[columnlen].HeaderCell.Style.Font = boldfont;
                            int ubound = keys.GetUpperBound(0);
                            for (n2 = 0; n2 <= ubound; n2 = checked(n2 + 1))
                            {
                                keys[n2] = keys[n2].Trim();
                                if (keys[n2].StartsWith(colname + " "))
                                {
                                    // Stars are numbered in column display order among the sorted
                                    // visible columns, not in key order. With "Date DESC, Name
                                    // ASC" and Name shown left of Date, Name gets "*" and Date
                                    // "**".
                                    hdrIdx = checked(hdrIdx + 1);
                                    dg.Columns[columnlen].HeaderText = hdrtext + Strings.StrDup(hdrIdx, "*");
                                    break;
                                }
                            }
                        }
                    }
                }
                keys = null;
            }

            // Put back the horizontal offset captured on header click or focus loss, since
            // rebinding and formatting can scroll the grid.
            dg.HorizontalScrollingOffset = _lastScrollPos;

            // Reselect only when the sort moved a different row under the first selection. A
            // non-empty keyIDValue implies a row was selected above.
            if ((keyIDValue.Length > 0) && ((keyIDValue ?? "") != (dg.SelectedRows[0].Cells[_keyField].Value.ToString() ?? "")))
            {
                SelectRowByKey(keyIDValue, false);
            }
            dg = null;
        }

        private void DataGridView1_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if ((_isLoaded == true))
                {
                    System.Windows.Forms.DataGridView dg = DataGridView1;

                    if ((_navKeyFld.Length > 0))
                    {
                        string navKeyID = dg.Rows[e.RowIndex].Cells[_navKeyFld].Value.ToString();
                    }

                    // Type-ahead text belongs to one column. Moving to another column restarts it.
                    if ((e.ColumnIndex != _curColIdx))
                    {
                        _searchText = "";
                        lblMessage.Text = _searchText;
                    }
                    _curColIdx = e.ColumnIndex;
                    // Column 0 is taken as the record key for edit and add requests. A null value
                    // throws and is logged.
                    _currentRecordKeyID = dg.Rows[e.RowIndex].Cells[0].Value.ToString();
                    _lastKeyIndex = e.RowIndex;

                    _currentCellText = dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    dg = null;
                }
            }

            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            try
            {
                e.Cancel = true;
            }
            catch (Exception)
            {
            }
        }

        private void DataGridView1_ColumnAdded(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            try
            {
                // Every added column gets the same fill weight, so in Fill mode all columns share
                // the width equally.
                e.Column.FillWeight = 1.0f;
            }
            catch (Exception)
            {
            }
        }

        private void DataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // View-only sheets ignore double-clicks, including link cells.
                if (_isViewOnlyWorksheet)
                {
                    return;
                }

                System.Windows.Forms.DataGridView dg = DataGridView1;
                if (dg.Rows.Count == 0)
                {
                    return;
                }

                if (dg.CurrentCell is not null)
                {
                    System.Windows.Forms.DataGridViewCell cell = dg.CurrentCell;
                    // URL cells are recognised by foreground colour alone. This must stay the same
                    // colour that ColorByViewFormat gives URL columns.
                    if (cell.Style.ForeColor == _URLFontClr)
                    {
                        string cellURL = cell.Value.ToString();
                        if (cellURL.Length > 0)
                        {
                            if (gUtils.TextIsWebsite(cellURL))
                            {
                                foreach (System.Windows.Forms.DataGridViewColumn col in dg.Columns)
                                {
                                    // Before opening the site, copy the first "pwd"-tagged column
                                    // of the current row to the clipboard. An empty value skips
                                    // the copy, but the site still opens.
                                    if ((col.Tag?.ToString() ?? "") == "pwd")
                                    {
                                        string fld = dg.CurrentRow.Cells[col.Index].Value.ToString();
                                        if (fld.Length <= 0)
                                        {
                                            break;
                                        }
                                        System.Windows.Forms.Clipboard.SetText(fld);
                                        break;
                                    }
                                }

                                gUtils.OpenWebSite(cellURL);
                                return;
                            }
                            else if (gUtils.TextIsEmailAddress(cellURL))
                            {
                                gUtils.SendEmailNote(cellURL);
                                return;
                            }
                        }
                    }
                }

                dg = null;

                // Double-clicks on cells that are not URLs, and URL-styled text that is neither a
                // website nor an email address, fall through to editing the record.
                if (_useSplitRecord)
                {
                    EditSplitEntryRecord();
                }
                else
                {
                    EditCurrentRecord();
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_MouseHover(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridView dg = DataGridView1;
                if (dg.Rows.Count == 0)
                {
                    return;
                }
                else
                {
                    if (dg.CurrentCell is not null)
                    {
                        _curColIdx = dg.CurrentCell.ColumnIndex;
                    }
                    dg = null;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridView dg = DataGridView1;
                if (dg.Rows.Count == 0)
                {
                    return;
                }

                if (dg.CurrentCell is not null)
                {
                    _curColIdx = dg.CurrentCell.ColumnIndex;
                }

                // AllCells on the first column is treated as the sign that columns are still
                // auto-sized. Settings are saved before the mode is cleared, so users can resize
                // freely afterwards.
                if (dg.Columns[0].AutoSizeMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells)
                {
                    SaveSettings();
                    int ubound = checked(dg.Columns.Count - 1);
                    for (int n = 0; n <= ubound; n = checked(n + 1))
                    {
                        dg.Columns[n].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet;
                    }
                }
                dg = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridView dg = DataGridView1;
                if (dg.Rows.Count == 0)
                {
                    return;
                }

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // A right-click opens the column menu and also puts the current record key on
                    // the clipboard.
                    mnuCols.Show(DataGridView1, e.X, e.Y);
                    if (_currentRecordKeyID is not null && _currentRecordKeyID.Length > 0)
                    {
                        System.Windows.Forms.Clipboard.SetText(_currentRecordKeyID);
                    }
                }
                else
                {
                    // A left click ends any type-ahead search.
                    _searchText = "";
                    lblMessage.Text = _searchText;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Keep the horizontal position so SetSortOrder can restore it.
                _lastScrollPos = DataGridView1.HorizontalScrollingOffset;
            }
            catch (Exception)
            {
            }
        }

        internal void SelectRowByKey(string keyIDValue, bool raiseClickEvent = true)
        {
            try
            {
                SelectRowByFieldValue(_keyField, keyIDValue, raiseClickEvent);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            try
            {
                // Only vertical scrolls are tracked, and only while SelectRowByFieldValue is not
                // scrolling from code.
                if ((_allowVerticalUpdate == true) && (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll))
                {
                    _lastVerticalPoint = e.NewValue;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        internal void SelectRowByFieldValue(string fieldName, string fieldValue, bool raiseClickEvent = true)
        {
            int recordIndex = -1;
            int n = 0;

            try
            {
                System.Windows.Forms.DataGridView dg = DataGridView1;

                if (dg.Columns.Contains(fieldName))
                {
                    // Try a window of about ten rows around the last known index first. This
                    // avoids a full scan when the target has moved only slightly, as after a
                    // re-sort or an edit.
                    if ((_lastKeyIndex > -1) & (_lastKeyIndex < dg.Rows.Count))
                    {
                        if ((dg.Rows[_lastKeyIndex].Cells[fieldName].Value.ToString() ?? "") == (fieldValue ?? ""))
                        {
                            recordIndex = _lastKeyIndex;
                        }
                        else
                        {
                            // look forwards at the next 10 records
                            int searchIdx = checked(_lastKeyIndex + 10);
                            // Clamp to the last row. With _lastKeyIndex 95 and 100 rows, the
                            // forward range is 95..99.
                            if (searchIdx >= dg.Rows.Count)
                            {
                                searchIdx = checked(dg.Rows.Count - 1);
                            }

                            if (searchIdx > _lastKeyIndex)
                            {
                                int loopTo = searchIdx;
                                // Neither window loop breaks, so the last match in each range
                                // wins. A match in the backward window replaces one from the
                                // forward window.
                                for (n = _lastKeyIndex; n <= loopTo; n = checked(n + 1))
                                {
                                    if ((dg.Rows[n].Cells[fieldName].Value.ToString() ?? "") == (fieldValue ?? ""))
                                    {
                                        recordIndex = n;
                                    }
                                }
                            }

                            // look backwards from the current record at the last 10 records
                            searchIdx = checked(_lastKeyIndex - 10);
                            // Clamp to zero. With _lastKeyIndex 5, the backward range is 0..5.
                            if (searchIdx < 0)
                            {
                                searchIdx = 0;
                            }

                            if (searchIdx < _lastKeyIndex)
                            {
                                int loopTo1 = _lastKeyIndex;
                                for (n = searchIdx; n <= loopTo1; n = checked(n + 1))
                                {
                                    if ((dg.Rows[n].Cells[fieldName].Value.ToString() ?? "") == (fieldValue ?? ""))
                                    {
                                        recordIndex = n;
                                    }
                                }
                            }
                        }
                    }

                    // run through all to find the target
                    if (recordIndex == -1)
                    {
                        // The full scan runs only when the windows found nothing, and it keeps the
                        // first match. Cell values are compared as strings, so a null cell value
                        // throws and is logged by the catch.
                        int loopTo2 = checked(dg.Rows.Count - 1);
                        for (n = 0; n <= loopTo2; n = checked(n + 1))
                        {
                            if ((dg.Rows[n].Cells[fieldName].Value.ToString() ?? "") == (fieldValue ?? ""))
                            {
                                recordIndex = n;
                                break;
                            }
                        }
                    }

                    // clear current selected index
                    if (dg.SelectedRows.Count > 0)
                    {
                        // Deselect from the end, because clearing Selected removes the row from
                        // SelectedRows and would shift lower indices.
                        for (n = checked(dg.SelectedRows.Count - 1); n >= 0; n = checked(n + -1))
                        {
                            dg.Rows[dg.SelectedRows[n].Index].Selected = false;
                        }
                    }

                    if (recordIndex > -1)
                    {
                        dg.Rows[recordIndex].Selected = true;
                        n = recordIndex;

                        if (_lastVerticalPoint > 0)
                        {
                            // Block the Scroll handler while the scroll position is set from code,
                            // so _lastVerticalPoint keeps the user's own position.
                            _allowVerticalUpdate = false;

                            var rowHeight = dg.Rows[n].Height;
                            // This is an approximate count of visible rows. With a 400 px grid, a
                            // 25 px header and 22 px rows, 375/22 rounds to 17.
                            int displayRows = checked((int)Math.Round((double)(dg.Height - dg.ColumnHeadersHeight) / (double)rowHeight));
                            int firstRow = 0;
                            int lastRow = displayRows;
                            if (_lastVerticalPoint > rowHeight)
                            {
                                // This treats the stored scroll value as pixels. For example, 440
                                // with 22 px rows puts row 20 first, and rows 20..37 count as
                                // visible.
                                firstRow = checked((int)Math.Round((double)_lastVerticalPoint / (double)rowHeight));
                                lastRow = checked(firstRow + displayRows);
                            }

                            // Scroll to the target only when it lies outside the remembered view.
                            // Otherwise restore the user's previous first row.
                            if ((n < firstRow) | (n > lastRow))
                            {
                                dg.FirstDisplayedScrollingRowIndex = n;
                            }
                            else if (firstRow < dg.Rows.Count)
                            {
                                dg.FirstDisplayedScrollingRowIndex = firstRow;
                            }

                            _allowVerticalUpdate = true;
                        }

                        // Check whether to raise click event ==============
                        if (raiseClickEvent & _isLoaded)
                        {
                            if (_navKeyFld.Length > 0)
                            {
                                string navKeyID = dg.Rows[n].Cells[_navKeyFld].Value.ToString();
                            }

                            _currentRecordKeyID = dg.Rows[n].Cells[0].Value.ToString();
                            _lastKeyIndex = recordIndex;
                        }
                    }
                }
                dg = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void DataGridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case System.Windows.Forms.Keys.ControlKey:
                    case System.Windows.Forms.Keys.Control:
                        // Ctrl is remembered as a flag until the next key. Any key handled by the
                        // default branch resets it, so N, E and C act only directly after Ctrl.
                        _keyDownCtrlKey = 10;
                        return;
                    case System.Windows.Forms.Keys.N:
                        // Ctrl+N and Ctrl+C need _allowEdit, Ctrl+E does not. An N, E or C without
                        // the flag falls through to type-ahead search.
                        if (_allowEdit && _keyDownCtrlKey == 10)
                        {
                            _keyDownCtrlKey = 0;
                            AddNewRecord();
                            return;
                        }
                        break;
                    case System.Windows.Forms.Keys.E:
                        if (_keyDownCtrlKey == 10)
                        {
                            _keyDownCtrlKey = 0;
                            EditCurrentRecord();
                            return;
                        }
                        break;
                    case System.Windows.Forms.Keys.C:
                        if (_allowEdit && _keyDownCtrlKey == 10)
                        {
                            _keyDownCtrlKey = 0;
                            CopyRecord();
                            return;
                        }
                        break;
                    case System.Windows.Forms.Keys.Delete:
                        // Delete acts without Ctrl, and no keys reach the search when it is
                        // pressed.
                        DeleteCurrentRecord();
                        return;
                    default:
                        _keyDownCtrlKey = 0;
                        break;
                }

                System.Windows.Forms.DataGridView dg = DataGridView1;
                if (dg.Rows.Count > 0)
                {
                    int loadRow = dg.CurrentCell.RowIndex;
                    System.Windows.Forms.DataGridView pDataGridView = DataGridView1;
                    // The search may change loadRow. It is compared with the current row
                    // afterwards to decide whether the selection must move.
                    mGridFunctions.SearchDataGridColumn(ref pDataGridView, ref _searchText, ref loadRow, e, dg.CurrentCell.ColumnIndex);
                    DataGridView1 = pDataGridView;

                    if (loadRow != dg.CurrentCell.RowIndex)
                    {
                        // Make the found row the only selected one.
                        if ((loadRow > -1))
                        {
                            int ubound = checked(dg.Rows.Count - 1);
                            for (int n = 0; n <= ubound; n = checked(n + 1))
                            {
                                if (n != loadRow)
                                {
                                    dg.Rows[n].Selected = false;
                                }
                                else
                                {
                                    dg.Rows[n].Selected = true;
                                }
                            }
                        }
                    }

                    if ((_navKeyFld.Length > 0))
                    {
                        string navKeyID = dg.Rows[loadRow].Cells[_navKeyFld].Value.ToString();
                    }
                    lblMessage.Text = _searchText;
                }
                dg = null;
            }
            catch (Exception ex)
            {
                // A failed search clears the typed text, so the next key starts a new search.
                _searchText = "";
                lblMessage.Text = _searchText;
                gLogs.WriteToLog(ref ex);
            }
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // A view-only sheet closes its host form. Otherwise closing is left to whoever
                // handles the close event.
                if (_isViewOnlyWorksheet)
                {
                    ParentForm.Close();
                }
                else
                {
                    _ClosePageEvent?.Invoke();
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnDeleteEntry_Click(object sender, EventArgs e)
        {
            string recordKey = "";

            System.Windows.Forms.DataGridView dg = DataGridView1;
            if (dg.SelectedRows.Count > 0)
            {
                recordKey = dg.SelectedRows[0].Cells[0].Value.ToString();
                _RequestSplitEntryDeleteEvent?.Invoke(recordKey);
            }
            dg = null;
        }

        private void btnEditEntry_Click(object sender, EventArgs e)
        {
            EditSplitEntryRecord();
        }

        private void EditSplitEntryRecord()
        {
            string recordKey = "";

            System.Windows.Forms.DataGridView dg = DataGridView1;
            if (dg.SelectedRows.Count > 0)
            {
                recordKey = dg.SelectedRows[0].Cells[_keyField].Value.ToString();
                _RequestSplitEntryEditEvent?.Invoke(recordKey);
            }
            dg = null;
        }

        private void miCustomEdit_Click(object sender, EventArgs e)
        {
            CustomEditRecord();
        }

        private void CustomEditRecord()
        {
            string recordKey = "";

            System.Windows.Forms.DataGridView dg = DataGridView1;
            if (dg.SelectedRows.Count > 0)
            {
                recordKey = dg.SelectedRows[0].Cells[_keyField].Value.ToString();
                _RequestCustomEditEvent?.Invoke(recordKey);
            }
            dg = null;
        }

        private void miDeleteCurrent_Click(object sender, EventArgs e)
        {
            DeleteCurrentRecord();
        }

        private void DeleteCurrentRecord()
        {
            System.Collections.ArrayList keyList = null;
            try
            {
                keyList = SelectedRowIDs();
                // The flags are add, edit, delete, undelete and purge, in that order, and exactly
                // one is true per request.
                RecordSelected(keyList, false, false, true, false, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void miDeleteDisplayed_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keyList = null;
            try
            {
                keyList = DisplayedRowIDs();
                RecordSelected(keyList, false, false, true, false, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void miDeleteSelected_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keyList = null;
            try
            {
                keyList = SelectedRowIDs();
                RecordSelected(keyList, false, false, true, false, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void miPurge_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keyList = null;
            try
            {
                keyList = DisplayedRowIDs();
                // Purge works on all displayed rows, not just the selected ones.
                RecordSelected(keyList, false, false, false, false, true);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void miUndeleteSelected_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keyList = null;
            try
            {
                keyList = SelectedRowIDs();
                RecordSelected(keyList, false, false, false, true, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void miUndeleteAll_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList keyList = null;
            try
            {
                keyList = DisplayedRowIDs();
                RecordSelected(keyList, false, false, false, true, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void miEditRecord_Click(object sender, EventArgs e)
        {
            EditCurrentRecord();
        }

        private void EditCurrentRecord()
        {
            var keyList = new System.Collections.ArrayList();
            try
            {
                // TopMost is cleared here as well as in RecordSelected. Both finally blocks
                // restore it from _stayOnTop.
                ParentForm.TopMost = false;
                keyList.Add(_currentRecordKeyID);
                RecordSelected(keyList, false, true, false, false, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
                ParentForm.TopMost = _stayOnTop;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            AddNewRecord();
        }

        private void AddNewRecord()
        {
            var keyList = new System.Collections.ArrayList();
            try
            {
                keyList.Add(_currentRecordKeyID);
                RecordSelected(keyList, true, false, false, false, false);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                keyList.Clear();
            }
        }

        private void RecordSelected(System.Collections.ArrayList idList, bool addRecord, bool editRecord, bool deleteRecord, bool unDeleteRecord, bool purgeRecord)
        {
            bool boolReturnRequested = false;

            try
            {
                // Drop TopMost while the edit request runs so its windows can appear above this
                // form. It is always restored from _stayOnTop.
                ParentForm.TopMost = false;
                // Set only for delete and purge, and only for the duration of the request and any
                // reload. The finally block always clears it.
                _preserveCurrentFilter = (deleteRecord | purgeRecord);
                _RequestEditEvent?.Invoke(ref boolReturnRequested, idList, addRecord, editRecord, deleteRecord, unDeleteRecord, purgeRecord, _tableName);
                // Reload only when the handler asks for it through the ref flag.
                if (boolReturnRequested)
                {
                    LoadData(true);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                ParentForm.TopMost = _stayOnTop;
                _preserveCurrentFilter = false;
            }
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridView dg = DataGridView1;
                if (dg.SelectedRows.Count > 0)
                {
                    string keyIDValue = dg.SelectedRows[0].Cells[_keyField].Value.ToString();

                    if (keyIDValue.Length > 0)
                    {
                        gBase.AttachmentsShowByParentKey(keyIDValue, _tableName);
                    }
                }
                dg = null;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }
    }
}

#pragma warning restore 1591
