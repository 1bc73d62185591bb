using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class ctrlSheet : System.Windows.Forms.UserControl
    {
        private void miFilter_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                DataGridView dgv1 = this.DataGridView1;
                if (dgv1.CurrentCell != null)
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        if (dgv1.Rows.Count > dgv1.CurrentCell.RowIndex)
                        {
                            string filterInfo = "";
                            string fldName = dgv1.Columns[dgv1.CurrentCell.ColumnIndex].Name;
                            string fldVal = dgv1.CurrentCell.Value.ToString();
                            // The switch compares the column's ValueType by full type name. Number
                            // columns prompt for a range, date columns match the cell's value, and
                            // all other columns match the value as text.
                            switch ((dgv1.Columns[dgv1.CurrentCell.ColumnIndex].ValueType.ToString() ?? ""))
                            {
                                case "System.Decimal":
                                case "System.Double":
                                case "System.Currency":
                                case "System.Integer":
                                case "System.Int16":
                                case "System.Int32":
                                case "System.Int64":
                                    {
                                        filterInfo = this.PromptUserForNumberRange(fldName);
                                        break;
                                    }

                                case "System.Date":
                                    {
                                        if (fldVal == "")
                                        {
                                            filterInfo = fldName + " IS NULL";
                                        }
                                        else
                                        {
                                            // Dates are written between "#" marks, which is the
                                            // date literal form of a DataTable filter expression.
                                            fldVal = Conversions.ToDate(fldVal).ToShortDateString();
                                            filterInfo = fldName + " = #" + fldVal + "#";
                                        }

                                        break;
                                    }

                                case "System.DateTime":
                                    {
                                        if (fldVal == "")
                                        {
                                            filterInfo = fldName + " IS NULL";
                                        }
                                        else
                                        {
                                            // The value is formatted with the invariant culture,
                                            // so the filter text does not depend on the user's
                                            // regional date settings.
                                            filterInfo = fldName + " = #" + Conversions.ToDate(dgv1.CurrentCell.Value).ToString(CultureInfo.InvariantCulture) + "#";
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        // A quote is doubled to escape it inside the filter's
                                        // string literal, so O'Brien becomes O''Brien.
                                        fldVal = fldVal.Replace("'", "''");
                                        filterInfo = fldName + " = '" + fldVal + "'";
                                        break;
                                    }
                            }

                            // The same filter text is never added twice. The grid is refiltered
                            // either way.
                            if (!this._filterList.Contains(filterInfo))
                            {
                                this._filterList.Add(filterInfo);
                            }

                            this.FilterDataGrid(false);
                        }
                    }
                    else
                    {
                        // Any button other than the left one copies the current row's KeyID to the
                        // clipboard instead of filtering.
                        Clipboard.SetText(dgv1.CurrentRow.Cells["KeyID"].Value.ToString());
                    }
                }

                dgv1 = null;
            }
            catch (System.Exception ex)
            {
                // Every exception in this handler, including one from a cell with no value, is
                // logged rather than raised.
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miCustomFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataGridView dgv1 = this.DataGridView1;
                if (dgv1.CurrentCell != null)
                {
                    switch ((dgv1.Columns[dgv1.CurrentCell.ColumnIndex].ValueType.ToString() ?? ""))
                    {
                        case "System.Decimal":
                        case "System.Double":
                        case "System.Currency":
                        case "System.Integer":
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Date":
                        case "System.DateTime":
                            {
                                // CONTAINS and DOES NOT CONTAIN become LIKE filters, so they are
                                // offered only for columns that are not numbers or dates.
                                this.miFilterContains.Enabled = false;
                                this.miFilterContainsNot.Enabled = false;
                                break;
                            }

                        default:
                            {
                                this.miFilterContains.Enabled = true;
                                this.miFilterContainsNot.Enabled = true;
                                break;
                            }
                    }
                }

                dgv1 = null;
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }
        private void miFilterActive_Click(object sender, System.EventArgs e)
        {
            string filterInfo = "IsActive = 'Yes'";
            try
            {
                if (!this._filterList.Contains(filterInfo))
                {
                    this._filterList.Add(filterInfo);
                }
                this.FilterDataGrid(false);
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miFilterInActive_Click(object sender, System.EventArgs e)
        {
            string filterInfo = "IsActive = 'No'";
            try
            {
                if (!this._filterList.Contains(filterInfo))
                {
                    this._filterList.Add(filterInfo);
                }
                this.FilterDataGrid(false);
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void StartCustomFilter(string oper)
        {
            try
            {
                DataGridView dgv1 = this.DataGridView1;
                // A filter is started only when there is a current column with a non-empty name.
                // That name is the same column whose type RunCustomFilter checks.
                if (dgv1.CurrentCell.ColumnIndex > -1)
                {
                    string colName = dgv1.Columns[dgv1.CurrentCell.ColumnIndex].Name;
                    if (colName.Length > 0)
                    {
                        this.RunCustomFilter(colName, oper);
                    }
                }

                dgv1 = null;
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miFilterEquals_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter("=");
        }

        private void miFilterEqualsNot_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter("<>");
        }

        private void miFilterGreater_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter(">");
        }

        private void miFilterGreaterEqual_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter(">=");
        }

        private void miFilterLessThan_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter("<");
        }

        private void miFilterLessThanEqual_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter("<=");
        }

        private void miFilterContains_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter("CONTAINS");
        }

        private void miFilterContainsNot_Click(object sender, System.EventArgs e)
        {
            this.StartCustomFilter("DOES NOT CONTAIN");
        }


        private void RunCustomFilter(string colName, string calcOperator)
        {
            try
            {
                if (colName.Length > 0 & calcOperator.Length > 0)
                {
                    DataGridView dgv1 = this.DataGridView1;
                    string filterInfo = "";
                    string fldVal = "";
                    string hdrName = dgv1.Columns[colName].HeaderText;
                    switch ((dgv1.Columns[dgv1.CurrentCell.ColumnIndex].ValueType.ToString() ?? ""))
                    {
                        case "System.Decimal":
                        case "System.Double":
                        case "System.Currency":
                        case "System.Integer":
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                            {
                                fldVal = Interaction.InputBox("Filter by " + hdrName + " - Enter a number", "Filter WHERE Number " + calcOperator + "...", "", -1, -1);
                                if (fldVal.Length > 0)
                                {
                                    if (Versioned.IsNumeric(fldVal))
                                    {
                                        // The contains operators produce no filter for numbers. An
                                        // empty filterInfo means nothing is added below.
                                        if (!((calcOperator ?? "") == "CONTAINS" | (calcOperator ?? "") == "DOES NOT CONTAIN"))
                                        {
                                            // The number is parsed in the user's culture and
                                            // written in the invariant culture. For example, "1,5"
                                            // typed under a comma-decimal culture becomes 1.5 in
                                            // the filter.
                                            filterInfo = colName + " " + calcOperator + " " + Conversions.ToDouble(fldVal).ToString(CultureInfo.InvariantCulture);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(fldVal + " is not a number value.", "Invalid Number");
                                    }
                                }

                                break;
                            }

                        case "System.Date":
                        case "System.DateTime":
                            {
                                fldVal = Interaction.InputBox("Filter by " + hdrName + " - Enter a date", "Filter WHERE Date " + calcOperator + "...", "", -1, -1);
                                if (Information.IsDate(fldVal))
                                {
                                    filterInfo = colName + " " + calcOperator + " #" + Conversions.ToDate(fldVal).ToString(CultureInfo.InvariantCulture) + "#";
                                }
                                else
                                {
                                    MessageBox.Show(fldVal + " is not a Date value.", "Invalid Date");
                                }

                                break;
                            }

                        default:
                            {
                                fldVal = Interaction.InputBox("Filter by " + hdrName + " - Enter a text value", "Filter WHERE Value " + calcOperator + "...", "", -1, -1);
                                // The quote is escaped before the value is wrapped in % wildcards
                                // or quotes.
                                fldVal = fldVal.Replace("'", "''");
                                if ((calcOperator ?? "") == "CONTAINS")
                                {
                                    filterInfo = colName + " LIKE '%" + fldVal + "%'";
                                }
                                else if ((calcOperator ?? "") == "DOES NOT CONTAIN")
                                {
                                    filterInfo = colName + " NOT LIKE '%" + fldVal + "%'";
                                }
                                else
                                {
                                    filterInfo = colName + " " + calcOperator + " '" + fldVal + "'";
                                }

                                break;
                            }
                    }

                    // Invalid numbers or dates leave filterInfo empty, so the grid is not
                    // refiltered.
                    if (filterInfo.Length > 0)
                    {
                        if (!this._filterList.Contains(filterInfo))
                        {
                            this._filterList.Add(filterInfo);
                        }

                        this.FilterDataGrid(false);
                    }

                    dgv1 = null;
                }
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private string PromptUserForNumberRange(string colName)
        {
            string filterInfo = "";
            double minVal = 0d;
            double maxVal = 0d;
            object dbreturn = null;
            try
            {
                DataGridView dgv1 = this.DataGridView1;
                bool isNumInt = dgv1.Columns[dgv1.CurrentCell.ColumnIndex].ValueType.ToString().Contains("Int");
                // MIN and MAX are computed over the rows that pass the current filter, so the
                // prompts suggest the visible range. With no rows, or only nulls, a bound stays 0.
                dbreturn = this._dtTbl.Compute("MIN(" + colName + ")", this._currentFilter);
                if (!ReferenceEquals(dbreturn, DBNull.Value))
                {
                    minVal = Conversions.ToDouble(dbreturn);
                }

                dbreturn = this._dtTbl.Compute("MAX(" + colName + ")", this._currentFilter);
                if (!ReferenceEquals(dbreturn, DBNull.Value))
                {
                    maxVal = Conversions.ToDouble(dbreturn);
                }

                string userText = Interaction.InputBox("Enter the smallest number to search for:", "Enter Number", minVal.ToString(), -1, -1);
                if (userText.Length > 0)
                {
                    // Non-numeric input keeps the suggested bound instead of failing.
                    if (Versioned.IsNumeric(userText))
                    {
                        minVal = Conversions.ToDouble(userText);
                    }

                    userText = Interaction.InputBox("Enter the largest number to search for:", "Enter Number", maxVal.ToString(), -1, -1);
                    // Cancelling or clearing either prompt returns an empty string instead of a
                    // range.
                    if (userText.Length > 0)
                    {
                        if (Versioned.IsNumeric(userText))
                        {
                            maxVal = Conversions.ToDouble(userText);
                        }

                        // The result has the form "Qty >= 1 AND Qty <= 10", with both numbers
                        // written in the invariant culture.
                        filterInfo = colName + " >= " + minVal.ToString(CultureInfo.InvariantCulture) + " AND " + colName + " <= " + maxVal.ToString(CultureInfo.InvariantCulture);
                        dgv1 = null;
                    }
                }
            }
            catch (System.Exception ex)
            {
                filterInfo = "";
                gLogs.WriteToLog(ref ex, true, "");
            }

            return filterInfo;
        }

        private void miFilterClear_Click(object sender, System.EventArgs e)
        {
            this.ShowAllRecords();
        }

        internal void ShowAllRecords()
        {
            try
            {
                // Besides clearing the user filters, this also switches back to the undeleted view
                // before reloading.
                this._filterList.Clear();
                this.ShowUndeletedView();
                this.LoadData(true);
                this.ShowRecordCount();
                this.ShowHideMenuOptions();
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnUnfilter_Click(object sender, System.EventArgs e)
        {
            string clearFilters = BaseCode6.ctrlSheet.CLEAR_FILTERS;
            int i = 0;
            try
            {
                ToolStripDropDownButton btnUnfilt = this.btnUnfilter;
                bool found = false;
                if (btnUnfilt.DropDownItems.Count > 0)
                {
                    for (i = 0; i <= btnUnfilt.DropDownItems.Count - 1; i++)
                    {
                        // The clear entry is added only once and always at the top, so the removal
                        // walk in UnfilterBySelection stops at it last.
                        if ((btnUnfilt.DropDownItems[i].Text ?? "") == (clearFilters ?? ""))
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    this.UnfilterAddFilter(clearFilters, true);
                }

                btnUnfilt = null;
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void UnfilterAddFilter(string filterText, bool insertInFirstPlace = false)
        {
            bool anyVisible = false;
            try
            {
                // The deleted and undeleted view filters are never listed in the dropdown, so the
                // user cannot remove them from it.
                if ((filterText ?? "") == (this._filterDELNo ?? "") | (filterText ?? "") == (this._filterDELYes ?? ""))
                {
                    return;
                }

                ToolStripDropDownButton btnUnfilt = this.btnUnfilter;
                anyVisible = false;
                // A text that is already listed is not added twice, but the button is still shown.
                foreach (ToolStripDropDownItem item in btnUnfilt.DropDownItems)
                {
                    if ((item.Text ?? "") == (filterText ?? ""))
                    {
                        anyVisible = true;
                        break;
                    }
                }

                if (!anyVisible)
                {
                    var newItem = new ToolStripMenuItem(filterText);
                    if (!((filterText ?? "") == (this._filterDELNo ?? "") | (filterText ?? "") == (this._filterDELYes ?? "")))
                    {
                        if (insertInFirstPlace)
                        {
                            btnUnfilt.DropDownItems.Insert(0, newItem);
                        }
                        else
                        {
                            btnUnfilt.DropDownItems.Add(newItem);
                        }

                        // Every added item, including the clear entry, is handled by
                        // UnfilterBySelection.
                        newItem.Click += this.UnfilterBySelection;
                        anyVisible = true;
                    }
                }

                btnUnfilt.Visible = anyVisible;
                this.sepFilter.Visible = anyVisible;
                btnUnfilt = null;
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void UnfilterBySelection(object sender, System.EventArgs e)
        {
            string itemFilter = ((ToolStripMenuItem)sender).Text;
            int i = 0;
            try
            {
                // The clear entry does not remove one step. It drops every filter and returns to
                // the current-records view.
                if ((itemFilter ?? "") == (BaseCode6.ctrlSheet.CLEAR_FILTERS ?? ""))
                {
                    this.ShowAllRecords();
                    return;
                }

                ToolStripDropDownButton btnUnfilt = this.btnUnfilter;
                // The dropdown is treated as a stack in the order filters were added. Walking back
                // from the end removes every item after the clicked one and keeps the clicked one.
                // For example, with items Clear, A, B, C, clicking B leaves Clear, A, B. If no
                // item matches, every item is removed.
                for (i = btnUnfilt.DropDownItems.Count - 1; i >= 0; i -= 1)
                {
                    if ((btnUnfilt.DropDownItems[i].Text ?? "") == (itemFilter ?? ""))
                    {
                        break;
                    }

                    btnUnfilt.DropDownItems.RemoveAt(i);
                }

                // _filterList is trimmed the same way as the dropdown, so the two must hold the
                // same strings in the same order. Clicking B in filters A, B, C leaves A and B.
                // The comparison is binary, so the case must match exactly.
                for (i = this._filterList.Count - 1; i >= 0; i -= 1)
                {
                    if (Operators.ConditionalCompareObjectEqual(this._filterList[i], itemFilter, false))
                    {
                        break;
                    }

                    this._filterList.RemoveAt(i);
                }

                // A single remaining item is only the clear entry, so the button and separator are
                // shown only when at least one filter item remains besides it.
                bool anyVisible = btnUnfilt.Visible = btnUnfilt.DropDownItems.Count > 1;
                this.sepFilter.Visible = anyVisible;
                btnUnfilt = null;
                this.FilterDataGrid(false);
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miSummary_Click_1(object sender, System.EventArgs e)
        {
            this.mnuCols.Close();
            string formCaption = this.Parent.Text;
            DataGridView currDGV = this.DataGridView1;
            // The grid is passed by reference and assigned back afterwards.
            mGridFunctions.ShowGridSummary(ref currDGV, this._tableName, formCaption + " Summary");
            this.DataGridView1 = currDGV;
        }

        internal void SetViewStatus(bool isDeleted)
        {
            try
            {
                this.IsDeletedView = isDeleted;
                // A child worksheet leaves the parent form's caption alone. Only the colours
                // follow the deleted state.
                if (!this._isChildWorksheet)
                {
                    if (this.IsDeletedView)
                    {
                        this.ParentForm.Text = this._defaultCaption + " (Deleted)";
                    }
                    else
                    {
                        this.ParentForm.Text = this._defaultCaption;
                    }
                }

                this.ColorByViewFormat();
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miViewDeleted_Click(object sender, System.EventArgs e)
        {
            this.ShowDeletedView();
            this.FilterDataGrid(false);
        }

        internal void ShowDeletedView()
        {
            try
            {
                // The view status is set before the filter is updated, so the filter reflects the
                // new deleted state.
                this.SetViewStatus(true);
                this.UpdateCurrentFilter(true);
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void miViewCurrent_Click(object sender, System.EventArgs e)
        {
            this.ShowAllRecords();
        }

        internal void ShowUndeletedView()
        {
            try
            {
                this.SetViewStatus(false);
                this.UpdateCurrentFilter(true);
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnXSheet_Click(object sender, System.EventArgs e)
        {
            this._RequestShowWorksheetEvent?.Invoke(this._tableName, this._navigatorFilter);
        }

        private void btnPageView_Click(object sender, System.EventArgs e)
        {
            // TopMost is turned off so that the page view does not open behind this form.
            this.ParentForm.TopMost = false;
            this._RequestShowPageViewEvent?.Invoke(this._tableName, this._currentRecordKeyID);
        }

        private void miSheetAll_Click(object sender, System.EventArgs e)
        {
            this._RequestShowWorksheetEvent?.Invoke(this._tableName, "");
        }

        private void btnStayOnTop_Click(object sender, System.EventArgs e)
        {
            this._stayOnTop = !this._stayOnTop;
            this.ResetStayOnTop();
        }

        private void ResetStayOnTop()
        {
            // Failures are swallowed here, so the button text and TopMost may not change.
            try
            {
                if (this._stayOnTop)
                {
                    this.btnStayOnTop.Text = "Stay On Top = TRUE";
                    this.ParentForm.TopMost = true;
                }
                else
                {
                    this.btnStayOnTop.Text = "Stay On Top";
                    this.ParentForm.TopMost = false;
                }
            }
            catch
            {
            }
        }

        private bool FormatDataGrid()
        {
            string[] arColAlign = null;
            bool ret = true;
            string cAlign = "";
            string colnm = "";
            string keyStr = "";
            int i = 0;
            try
            {
                // Column order changes are ignored while formatting runs. The finally block
                // restores the flag even when formatting fails.
                this._allowOrderChange = false;
                // Settings are read from user preferences only while their cached value is empty.
                // After that the cached string is reused.
                if (this._settingColAlign.Length == 0)
                {
                    this._settingColAlign = gPrefs.UserPrefRead(this._userPrefsKey, "SheetColAlign", false);
                }

                if (this._settingColsHidden.Length == 0)
                {
                    this._settingColsHidden = gPrefs.UserPrefRead(this._userPrefsKey, "HiddenColumns", false);
                }

                keyStr = this._settingColsHidden;
                if (keyStr.Length > 0)
                {
                    // Pipes are wrapped around the hidden-column list so that Contains matches
                    // only whole names. For example, "A|B" becomes "|A|B|", so "|B|" matches but a
                    // column named "AB" does not.
                    keyStr = "|" + keyStr + "|";
                }

                // Format each column title and visibility
                DataGridView dgv1 = this.DataGridView1;
                if (dgv1.Columns.Count > 0)
                {
                    dgv1.SuspendLayout();
                    // Scroll bars stay off while columns change and are turned back on before the
                    // saved horizontal offset is restored.
                    dgv1.ScrollBars = ScrollBars.None;

                    // Get Col Align Splits
                    if (this._settingColAlign.Length > 0)
                    {
                        arColAlign = this._settingColAlign.Split('|');
                    }
                    else
                    {
                        // This array is only a placeholder with one empty entry per column. It is
                        // never searched, because alignment is applied only when the setting
                        // contains "#".
                        arColAlign = new string[dgv1.Columns.Count - 1 + 1];
                        int loopTo = arColAlign.GetUpperBound(0);
                        for (i = 0; i <= loopTo; i++)
                            arColAlign[i] = "";
                    }

                    // _flds, _lbls, _visF, _fmts and _typs are read with the same index, so they
                    // must be the same length and in the same order.
                    int loopTo1 = this._flds.GetUpperBound(0);
                    for (i = 0; i <= loopTo1; i++)
                    {
                        colnm = this._flds[i];
                        // Mono's grid makes no column for a binary (image) field.
                        if (dgv1.Columns[colnm] == null)
                            continue;
                        string fldName = this._lbls[i];
                        fldName = gText.ParseColumnLabel(ref this._lbls, fldName, colnm, i);
                        dgv1.Columns[colnm].HeaderText = fldName;
                        dgv1.Columns[colnm].SortMode = DataGridViewColumnSortMode.Automatic;
                        dgv1.Columns[colnm].CellTemplate.Style.ForeColor = Color.Black;
                        if (this._showAllColumns)
                        {
                            dgv1.Columns[colnm].Visible = true;
                        }
                        else
                        {
                            // listPriority is always true, so each branch below is a plain test
                            // and the first match wins. An empty flag, IsDeleted, a user-hidden
                            // column or the parent link field hides the column before the "x", "g"
                            // or IsActive rules can show it. A column that matches no rule keeps
                            // its current visibility.
                            bool listPriority = true;
                            if (listPriority == ((this._visF[i] ?? "") == ""))
                            {
                                dgv1.Columns[colnm].Visible = false;
                            }
                            else if (listPriority == ((colnm ?? "") == "IsDeleted"))
                            {
                                dgv1.Columns[colnm].Visible = false;
                            }
                            else if (listPriority == (keyStr.Contains("|" + colnm + "|")))
                            {
                                dgv1.Columns[colnm].Visible = false;
                            }
                            else if (listPriority == ((colnm ?? "") == (this._parentFieldName ?? "")))
                            {
                                dgv1.Columns[colnm].Visible = false;
                            }
                            else if (listPriority == ((this._visF[i] ?? "") == "x"))
                            {
                                dgv1.Columns[colnm].Visible = true;
                            }
                            else if (listPriority == ((this._visF[i] ?? "") == "g"))
                            {
                                dgv1.Columns[colnm].Visible = true;
                            }
                            else if (listPriority == ((colnm ?? "") == "IsActive"))
                            {
                                dgv1.Columns[colnm].Visible = true;
                            }
                        }

                        string dispFmt = this._fmts[i];
                        if (dispFmt.Length > 0)
                        {
                            switch (dispFmt ?? "")
                            {
                                case "email":
                                case "website":
                                case "url":
                                    {
                                        dgv1.Columns[colnm].CellTemplate.Style.ForeColor = this._URLFontClr;
                                        dgv1.Columns[colnm].CellTemplate.Style.Font = new Font("Arial", 9f, FontStyle.Underline);
                                        break;
                                    }

                                // The "pwd" and "*" formats always hide the column, even outside
                                // show-all mode and after a rule above made it visible. The "pwd"
                                // tag is set only when the column name itself contains "password"
                                // or "pwd".
                                case "pwd":
                                    {
                                        if (colnm.ToLower().Contains("password") | colnm.ToLower().Contains("pwd"))
                                        {
                                            dgv1.Columns[colnm].Tag = "pwd";
                                        }

                                        dgv1.Columns[colnm].Visible = false;
                                        break;
                                    }

                                case "*":
                                    {
                                        if (colnm.ToLower().Contains("password") | colnm.ToLower().Contains("pwd"))
                                        {
                                            dgv1.Columns[colnm].Tag = "pwd";
                                        }

                                        dgv1.Columns[colnm].Visible = false;
                                        break;
                                    }

                                // A "nogrid" column is visible only in show-all mode.
                                case "nogrid":
                                    {
                                        dgv1.Columns[colnm].Visible = this._showAllColumns;
                                        break;
                                    }
                            }

                            // The format is translated only after the switch, so the cases above
                            // compare against the raw names.
                            dispFmt = gText.TranslateFormatForColumn(dispFmt);
                        }

                        string fldType = this._typs[i];
                        if ((fldType ?? "") == (mData.FLDTYPE_INT ?? "") | (fldType ?? "") == (mData.FLDTYPE_BIGINT ?? "") | (fldType ?? "") == (mData.FLDTYPE_NUMERIC ?? "") | (fldType ?? "") == (mData.FLDTYPE_DECIMAL ?? ""))
                        {
                            if (dispFmt.Length > 0)
                            {
                                dgv1.Columns[colnm].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                // For numeric types, "p4" is displayed as "p2", and "nt" means no
                                // display format. Numeric columns are right-aligned only when they
                                // have a format.
                                if ((dispFmt ?? "") == "p4")
                                    dispFmt = "p2";
                                if ((dispFmt ?? "") == "nt")
                                    dispFmt = "";
                                dgv1.Columns[colnm].DefaultCellStyle.Format = dispFmt;
                            }
                            else
                            {
                                dgv1.Columns[colnm].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            }
                        }
                        else if ((fldType ?? "") == (mData.FLDTYPE_IMAGE ?? ""))
                        {
                            dgv1.Columns[colnm].Visible = false;
                        }
                        else
                        {
                            dgv1.Columns[colnm].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            if (dispFmt.Length > 0)
                            {
                                dgv1.Columns[colnm].DefaultCellStyle.Format = dispFmt;
                            }
                        }

                        // Saved alignment entries have the form Name#value, where value is a
                        // DataGridViewContentAlignment number. For example, "Qty#64" gives
                        // MiddleRight. A saved value overrides the alignment set above for both
                        // cells and header, and a non-numeric value is ignored.
                        if (this._settingColAlign.Contains("#"))
                        {
                            cAlign = dgv1.Columns[colnm].Name + "#";
                            var loopTo2 = arColAlign;
                            foreach (string col in loopTo2)
                            {
                                if (col.StartsWith(cAlign))
                                {
                                    cAlign = col.Substring(col.IndexOf("#") + 1);
                                    if (Versioned.IsNumeric(cAlign))
                                    {
                                        dgv1.Columns[colnm].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)Conversions.ToInteger(cAlign);
                                        dgv1.Columns[colnm].HeaderCell.Style.Alignment = (DataGridViewContentAlignment)Conversions.ToInteger(cAlign);
                                    }

                                    break;
                                }
                            }
                        }
                    }

                    // Grid columns that have no entry in _flds are hidden, such as columns that
                    // come from the data table but are not listed fields.
                    if (!this._showAllColumns)
                    {
                        // Make sure to hide deleted and other fields that are not in the _flds array
                        int loopTo3 = dgv1.Columns.Count - 1;
                        for (i = 0; i <= loopTo3; i++)
                        {
                            string ColName = dgv1.Columns[i].Name;
                            if (!this._flds.Contains(ColName))
                            {
                                dgv1.Columns[i].Visible = false;
                            }
                        }
                    }

                    // get order back 
                    this.UpdateColumnOrderWidths();
                    dgv1.ScrollBars = ScrollBars.Both;
                    dgv1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    if (!(dgv1.HorizontalScrollingOffset == this._lastScrollPos))
                    {
                        dgv1.HorizontalScrollingOffset = this._lastScrollPos;
                    }

                    dgv1.ResumeLayout();
                    this.ShowHiddenColumnList();
                    this.ShowRecordCount();
                }

                dgv1 = null;
            }
            catch (System.Exception ex)
            {
                // Any failure makes this method return false after logging.
                ret = false;
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                arColAlign = null;
                this._allowOrderChange = true;
            }

            return ret;
        }

        private void UpdateColumnOrderWidths()
        {
            string[] arColOrder = null;
            string[] arColWidth = null;
            bool useDefaultWidthSave = false;
            string cWidth = "";
            int i = 0;
            try
            {
                DataGridView dgv1 = this.DataGridView1;
                dgv1.SuspendLayout();

                // Get Col Widths
                if (this._settingColWidth.Length == 0)
                {
                    this._settingColWidth = gPrefs.UserPrefRead(this._userPrefsKey, "SheetColWidths", false);
                }

                // Width entries have the form Name#width and apply only to visible columns. A
                // non-numeric width keeps the column's current width.
                if (this._settingColWidth.Length > 0 & this._settingColWidth.Contains("#"))
                {
                    arColWidth = this._settingColWidth.Split('|');
                    int loopTo = dgv1.Columns.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (dgv1.Columns[i].Visible)
                        {
                            int colWid = dgv1.Columns[i].Width;
                            string cName = dgv1.Columns[i].Name + "#";
                            foreach (string recW in arColWidth)
                            {
                                if (recW.StartsWith(cName))
                                {
                                    cWidth = recW.Substring(recW.IndexOf("#") + 1);
                                    if (Versioned.IsNumeric(cWidth))
                                    {
                                        colWid = Conversions.ToInteger(cWidth);
                                    }
                                    else
                                    {
                                        break;
                                    }

                                    break;
                                }
                            }

                            dgv1.Columns[i].Width = colWid;
                        }
                    }
                }
                else
                {
                    // With no saved widths, columns are capped at 500, then auto-sized and saved,
                    // so saved widths exist on the next load.
                    useDefaultWidthSave = true;
                    int loopTo1 = dgv1.Columns.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        if (dgv1.Columns[i].Width > 500)
                        {
                            dgv1.Columns[i].Width = 500;
                        }
                    }
                }

                if (useDefaultWidthSave)
                {
                    dgv1.AutoResizeColumns();
                    this.SaveSettings();
                }

                if (this._settingColOrder.Length == 0)
                {
                    this._settingColOrder = gPrefs.UserPrefRead(this._userPrefsKey, "SheetDisplayOrder", false);
                }

                // A display-order setting contains no "#". It is a pipe list where the position
                // gives the display index, so "KeyID|Name|Qty" puts KeyID first. Blank entries
                // still use up a position.
                if (this._settingColOrder.Length > 0 & !this._settingColOrder.Contains("#"))
                {
                    arColOrder = this._settingColOrder.Split('|');
                    int loopTo2 = arColOrder.GetUpperBound(0);
                    for (i = 0; i <= loopTo2; i++)
                    {
                        if (!((arColOrder[i] ?? "") == ""))
                        {
                            // Names that are not in the grid are skipped. The index must stay
                            // below the column count because DisplayIndex cannot be larger than
                            // the last column.
                            if (dgv1.Columns.Contains(arColOrder[i]) && i < dgv1.Columns.Count)
                            {
                                dgv1.Columns[arColOrder[i]].DisplayIndex = i;
                            }
                        }
                    }
                }

                dgv1.ResumeLayout();
                dgv1 = null;
            }
            catch (System.Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                arColOrder = null;
                arColWidth = null;
            }
        }
    }
}
