/*
 * Supports keyboard search, single-column statistics and grouped summaries over a WinForms
 * DataGridView. SearchDataGridColumn runs once per key press and keeps the typed search text in
 * the caller's ref string between presses; it scans one column for a prefix match, or a substring
 * match when a star is typed. ShowColumnStatistics builds a Count formula for the current cell's
 * column and hands it to CalculateAggregateValue. That method walks the grid rows once and returns
 * count, total, average, minimum and maximum, which are shown in a message box and copied to the
 * clipboard. ShowGridSummary asks the user for group and number columns and remembers the choices
 * per table through gPrefs. It then runs DataTable.Compute over a sorted copy of the grid's bound
 * DataView and opens the resulting summary table through mData.ShowWorksheet.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Holds no fields of its own; the search state lives in variables that the caller passes by
    /// ref, so the same variables must be passed on every call.
    /// </summary>
    internal static class mGridFunctions
    {
        /// <summary>
        /// Handles one key press of an incremental search. searchLabelText is both input and
        /// output: it carries the text typed so far and comes back upper-cased with this key
        /// applied. selectedRow receives the index of a matched row and keeps its old value when
        /// nothing matches. A selectedCol of 0 or more overrides the column of the first selected
        /// cell. useContains turns on substring matching, which a leading or trailing star can also
        /// switch on.
        /// </summary>
        internal static void SearchDataGridColumn(ref DataGridView dataGrid, ref string searchLabelText, ref int selectedRow, KeyEventArgs e, int selectedCol = -1, bool useContains = false)
        {
            // -1 means no column is known yet; if neither a selected cell nor selectedCol supplies
            // one, the method returns without changing anything.
            int columnIndex = -1;
            // Set only when Enter wraps from the last row to row 0; it lets the search below test
            // row 0 itself.
            bool wrappedToTop = false;
            int enterRowIndex = 0;
            if (dataGrid.SelectedCells.Count > 0)
            {
                columnIndex = dataGrid.SelectedCells[0].ColumnIndex;
            }
            // An explicit column takes precedence over the selection, so the search can target a
            // column other than the focused one.
            if (selectedCol > -1)
            {
                columnIndex = selectedCol;
            }
            if (columnIndex == -1)
            {
                return;
            }
            string searchText = searchLabelText;
            // Hidden columns are never searched, and the key press is ignored, so searchLabelText
            // keeps its old value.
            if (!dataGrid.Columns[columnIndex].Visible)
            {
                return;
            }
            try
            {
                DataGridView grid = dataGrid;
                // A grid with zero or one row skips everything below, including the arrow-key
                // column moves, and searchLabelText is not updated for this key.
                if (grid.RowCount > 1)
                {
                    bool found = false;
                    int rowIndex = 0;
                    string cellText = "";
                    int startRowIndex = -1;
                    // Text form of the pressed key, produced by gText; it is appended to the
                    // search text only for keys that are not handled specially below.
                    string keyText = gText.SwapKeyCodeForText(e);
                    Keys keyCode = e.KeyCode;
                    // Left and Right change the search column instead of typing: they mark the
                    // neighbouring column selected and return without searching, so the next call
                    // reads that column from the selection.
                    switch (keyCode)
                    {
                        case Keys.Left:
                            {
                                DataGridView leftGrid = dataGrid;
                                // Column 0 has no left neighbour, and a hidden neighbour blocks
                                // the move rather than being skipped over.
                                if (columnIndex > 0 && leftGrid.Columns[columnIndex - 1].Visible)
                                {
                                    columnIndex--;
                                    leftGrid.Columns[columnIndex].Selected = true;
                                }
                                leftGrid = null;
                                return;
                            }
                        case Keys.Right:
                            {
                                DataGridView rightGrid = dataGrid;
                                // Checks against the last column index so the move stays inside
                                // Columns.
                                if (columnIndex + 1 <= rightGrid.Columns.Count - 1 && rightGrid.Columns[columnIndex + 1].Visible)
                                {
                                    columnIndex++;
                                    rightGrid.Columns[columnIndex].Selected = true;
                                }
                                rightGrid = null;
                                return;
                            }
                        // A bare Ctrl press is ignored so that it neither adds text nor starts a
                        // search.
                        case Keys.ControlKey:
                        case Keys.Control:
                            return;
                    }
                    keyCode = e.KeyCode;
                    // Three paths edit the search text. Backspace drops its last character. Enter
                    // keeps the text and re-runs the search from just after the selected row. Any
                    // other key appends keyText.
                    if (keyCode != Keys.Back)
                    {
                        if (keyCode == Keys.Return)
                        {
                            // Marks the Enter press as handled, so it is not passed on to the
                            // control as a key press.
                            e.SuppressKeyPress = true;
                            // With no search text, Enter does nothing beyond suppressing the key.
                            if (searchText.Length > 0)
                            {
                                // In full-row selection the selected row is cleared and then
                                // selected again in place, so the search below starts after it and
                                // finds the next match rather than the current one. From the last
                                // row the selection moves to row 0 instead. Example: with RowCount
                                // 5 and row 4 selected, 4 < 4 is false, so row 0 is selected and
                                // wrappedToTop is set.
                                if (grid.SelectedRows.Count > 0)
                                {
                                    enterRowIndex = grid.SelectedRows[0].Index;
                                    grid.Rows[enterRowIndex].Selected = false;
                                    // Also clears the current row's highlight, so only the row
                                    // chosen just below remains selected.
                                    grid.CurrentRow.Selected = false;
                                    if (enterRowIndex < checked(grid.RowCount - 1))
                                    {
                                        wrappedToTop = false;
                                    }
                                    else
                                    {
                                        enterRowIndex = 0;
                                        wrappedToTop = true;
                                    }
                                    grid.Rows[enterRowIndex].Selected = true;
                                }
                                else if (grid.SelectedCells.Count > 0)
                                {
                                    // In cell selection the first selected cell is deselected and
                                    // the cell in the same row and search column is selected,
                                    // which moves the highlight onto the searched column.
                                    enterRowIndex = grid.SelectedCells[0].RowIndex;
                                    grid.SelectedCells[0].Selected = false;
                                    grid.Rows[enterRowIndex].Cells[columnIndex].Selected = true;
                                }
                            }
                        }
                        else
                        {
                            // Example: with searchLabelText "AB" and a keyText of "c", the text
                            // becomes "ABc" here and "ABC" after upper-casing below.
                            searchText += keyText;
                        }
                    }
                    else
                    {
                        // Backspace adds no text. On an empty search text it leaves the text empty
                        // instead of calling Substring with a negative length. Example: "ABC"
                        // becomes "AB".
                        keyText = "";
                        if (searchText.Length > 0)
                        {
                            searchText = searchText.Substring(0, checked(searchText.Length - 1));
                        }
                    }
                    // Writes the edited, upper-cased text back to the caller before any matching
                    // runs, so the label keeps the text even when nothing matches. Cell text is
                    // upper-cased as well, which makes matching case-insensitive.
                    searchText = (searchLabelText = searchText.ToUpper());
                    // A star at either end asks for a substring match. Every star is removed from
                    // the local copy only, so searchLabelText keeps the stars for the next key
                    // press. Example: "*RAN" searches for "RAN" anywhere in a cell.
                    if (searchText.StartsWith("*") | searchText.EndsWith("*"))
                    {
                        useContains = true;
                        searchText = searchText.Replace("*", "");
                    }
                    // An empty search text, for instance after backspacing the last character,
                    // skips the search and leaves selectedRow alone.
                    if (searchText.Length > 0)
                    {
                        // Finds the row the search continues from and clears its highlight. When
                        // nothing is selected, startRowIndex stays -1, which makes the first pass
                        // start at row 0.
                        if (grid.SelectedRows.Count > 0)
                        {
                            startRowIndex = grid.SelectedRows[0].Index;
                            grid.Rows[startRowIndex].Selected = false;
                            grid.CurrentRow.Selected = false;
                        }
                        else if (grid.SelectedCells.Count > 0)
                        {
                            startRowIndex = grid.SelectedCells[0].RowIndex;
                            grid.SelectedCells[0].Selected = false;
                            grid.Rows[startRowIndex].Cells[columnIndex].Selected = true;
                        }
                        // The first pass scans from the row after the start row to the end of the
                        // grid. It is skipped when the start row is already the last row.
                        if (startRowIndex < checked(grid.RowCount - 1))
                        {
                            // After Enter has wrapped to row 0, starting at -1 lets row 0 itself
                            // be tested; without this, row 0 would only be reached by the second
                            // pass.
                            if (startRowIndex == 0 & wrappedToTop)
                            {
                                startRowIndex = -1;
                            }
                            int firstRow = checked(startRowIndex + 1);
                            int lastRow = checked(grid.RowCount - 1);
                            for (rowIndex = firstRow; rowIndex <= lastRow; rowIndex = checked(rowIndex + 1))
                            {
                                // Null cells are never matched, and neither are rows whose Visible
                                // flag is false.
                                if (grid.Rows[rowIndex].Cells[columnIndex].Value != null && grid.Rows[rowIndex].Visible)
                                {
                                    cellText = grid.Rows[rowIndex].Cells[columnIndex].Value.ToString().ToUpper();
                                    // A prefix match always counts; a substring match counts only
                                    // when useContains is true. Example with search text "RAN":
                                    // "RANGE" matches by prefix, while "ORANGE" matches only with
                                    // contains.
                                    if (cellText.StartsWith(searchText) || (cellText.Contains(searchText) && useContains))
                                    {
                                        // This pass records the match and scrolls it to the top of
                                        // the display, but it does not change which rows or cells
                                        // are selected.
                                        selectedRow = rowIndex;
                                        grid.FirstDisplayedScrollingRowIndex = rowIndex;
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Wrap-around pass: when nothing matched below the start row, the whole
                        // column is scanned from row 0. This also covers the rows above the start
                        // row and the start row itself.
                        if (!found)
                        {
                            int lastRow = checked(grid.RowCount - 1);
                            rowIndex = 0;
                            while (rowIndex <= lastRow)
                            {
                                if (grid.Rows[rowIndex].Cells[columnIndex].Value != null && grid.Rows[rowIndex].Visible)
                                {
                                    cellText = grid.Rows[rowIndex].Cells[columnIndex].Value.ToString().ToUpper();
                                    if (cellText.StartsWith(searchText) || (cellText.Contains(searchText) && useContains))
                                    {
                                        selectedRow = rowIndex;
                                        grid.FirstDisplayedScrollingRowIndex = rowIndex;
                                        // Unlike the first pass, a match found here is also
                                        // selected: the whole row in full-row mode, otherwise the
                                        // cell in the search column.
                                        if (grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                                        {
                                            grid.Rows[rowIndex].Selected = true;
                                            break;
                                        }
                                        grid.Rows[rowIndex].Cells[columnIndex].Selected = true;
                                        break;
                                    }
                                }
                                rowIndex = checked(rowIndex + 1);
                            }
                        }
                    }
                }
                grid = null;
            }
            catch (Exception ex)
            {
                // Errors are logged through gLogs and not rethrown, so the key handler keeps
                // running; any state changed before the failure, such as searchLabelText, stays
                // changed.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Reports count, minimum and maximum, plus average and total for number columns, for the
        /// column of the current cell. It covers all visible rows, or only selected rows when
        /// useSelectedRowsOnly is true. The text is copied to the clipboard and shown in a message
        /// box. A current cell is required, because CurrentCell is read before the try block.
        /// </summary>
        internal static void ShowColumnStatistics(ref DataGridView dtGridView, bool useSelectedRowsOnly = false)
        {
            int columnIndex = dtGridView.CurrentCell.ColumnIndex;
            string columnName = dtGridView.Columns[columnIndex].Name;
            // The header shows the column name with underscores as spaces; for example, Unit_Price
            // appears as 'Unit Price'.
            string message = "Statistics for '" + columnName.Replace("_", " ") + "':\r\n";
            string fieldType = "";
            double totalNumber = 0.0;
            double averageNumber = 0.0;
            // fieldType is the application's own type name for the column's .NET value type, and
            // it decides which lines are added below.
            fieldType = mData.TranslateSystemTypeToCustom(dtGridView.Columns[columnIndex].ValueType.ToString(), false);
            try
            {
                object countObject = 0;
                // Minimum and maximum stay as object because CalculateAggregateValue returns
                // doubles for number columns and DateTime values for date columns in them.
                object minValue = "";
                object maxValue = "";
                object totalObject = 0;
                object averageObject = 0;
                int countValue = Conversions.ToInteger(countObject);
                double totalValue = Conversions.ToDouble(totalObject);
                double averageValue = Conversions.ToDouble(averageObject);
                // Builds the formula in the @Function([Column]) shape that CalculateAggregateValue
                // parses; "Count" does not contain "unique", so every non-empty value is counted.
                string formula = "@Count([" + columnName + "])";
                bool succeeded = CalculateAggregateValue(ref dtGridView, ref countValue, ref totalValue, ref averageValue, ref minValue, ref maxValue, ref formula, useSelectedRowsOnly);
                averageObject = averageValue;
                totalObject = totalValue;
                countObject = countValue;
                // False is returned only from CalculateAggregateValue's catch, which has already
                // logged the error, so no message box appears.
                if (!succeeded)
                {
                    return;
                }
                // The count is always reported; for text columns it is the only statistic, because
                // CalculateAggregateValue does not track a minimum or maximum for text.
                message = message + "Count: " + countObject.ToString() + "\r\n";
                if (!Operators.CompareString(fieldType, mData.FLDTYPE_VARCHAR, false).Equals(0))
                {
                    // For dates, only the text before the first space of the DateTime string is
                    // kept, which is the date part in cultures that print the time after a space.
                    if (Operators.CompareString(fieldType, mData.FLDTYPE_DATE, false).Equals(0))
                    {
                        string minimumText = minValue.ToString().Substring(0, minValue.ToString().IndexOf(" "));
                        string maximumText = maxValue.ToString().Substring(0, maxValue.ToString().IndexOf(" "));
                        message = message + "Minimum: " + minimumText + "\r\n";
                        message = message + "Maximum: " + maximumText + "\r\n";
                    }
                    else
                    {
                        // Types other than text and date get two-decimal number formatting; for
                        // example, 1234.5 shows as 1,234.50 under an English culture.
                        message = message + "Minimum: " + Strings.FormatNumber(RuntimeHelpers.GetObjectValue(minValue), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "\r\n";
                        message = message + "Maximum: " + Strings.FormatNumber(RuntimeHelpers.GetObjectValue(maxValue), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "\r\n";
                    }
                    string numericType = fieldType;
                    // Average and total appear only for the four number types, so a date column
                    // stops after minimum and maximum.
                    if (Operators.CompareString(numericType, mData.FLDTYPE_BIGINT, false).Equals(0) || Operators.CompareString(numericType, mData.FLDTYPE_INT, false).Equals(0) || Operators.CompareString(numericType, mData.FLDTYPE_DECIMAL, false).Equals(0) || Operators.CompareString(numericType, mData.FLDTYPE_NUMERIC, false).Equals(0))
                    {
                        averageNumber = Conversions.ToDouble(averageObject);
                        totalNumber = Conversions.ToDouble(totalObject);
                        message = message + "Average: " + Strings.FormatNumber(averageNumber, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "\r\n";
                        message = message + "Total: " + Strings.FormatNumber(totalNumber, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + "\r\n";
                    }
                }
                // The clipboard is filled before the closing note is appended, so it holds only
                // the statistics.
                My.MyProject.Computer.Clipboard.SetText(message);
                message += "\r\nThis information has been copied to the Clipboard.";
                MessageBox.Show(message, "Information");
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the message is logged and the method ends
                // without a message box.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Parses formula into a function name and a column name, walks the grid rows once and
        /// returns results through the refs. These are the count of non-empty values, the sum of
        /// the numeric ones, their average, and the minimum and maximum for number or date columns.
        /// On success formula is overwritten with the bare function name. On an exception inside
        /// the try, every output becomes zero and the method returns false.
        /// </summary>
        private static bool CalculateAggregateValue(ref DataGridView dtGridView, ref int countValue, ref double totalValue, ref double averageValue, ref object minValue, ref object maxValue, ref string formula, bool useSelectedRowsOnly = false)
        {
            // Lower-cased values already counted, used only when the function name contains
            // "unique". It starts with one null slot, which the first distinct value overwrites.
            string[] uniqueValues = null;
            string fieldType = mData.FLDTYPE_VARCHAR;
            bool succeeded = true;
            object cellValue = "";
            int valueCount = 0;
            double runningTotal = 0.0;
            object minimum = 0;
            object maximum = 0;
            string functionName = "";
            string fieldName = "";
            bool alreadyCounted = false;
            int rowIndex = 0;
            int searchIndex = 0;
            int uniqueIndex = -1;
            uniqueValues = new string[1];
            // Precondition: formula must contain "(", and this parsing runs before the try, so its
            // errors reach the caller. Trace for "@Count([Qty])": the text before "(" is "@Count";
            // removing it leaves "([Qty])"; stripping parentheses and brackets leaves "Qty";
            // dropping "@" leaves "Count".
            functionName = formula.Substring(0, formula.IndexOf("("));
            fieldName = formula.Replace(functionName, "");
            functionName = functionName.Replace("@", "");
            fieldName = fieldName.Replace("(", "");
            fieldName = fieldName.Replace(")", "");
            fieldName = fieldName.Replace("[", "");
            fieldName = fieldName.Replace("]", "").Trim();
            try
            {
                DataGridView grid = dtGridView;
                // The column is looked up by name, so an unknown name throws into the catch below
                // and the method returns false.
                fieldType = mData.TranslateSystemTypeToCustom(grid.Columns[fieldName].ValueType.ToString(), false);
                string columnType = fieldType;
                if (Operators.CompareString(columnType, mData.FLDTYPE_DECIMAL, false).Equals(0) || Operators.CompareString(columnType, mData.FLDTYPE_NUMERIC, false).Equals(0))
                {
                    // These are starting bounds that the first real value replaces.
                    minimum = double.MaxValue;
                    // With no numeric values in range, the number bounds come back unchanged as
                    // double.MaxValue and double.MinValue.
                    maximum = double.MinValue;
                }
                else if (Operators.CompareString(columnType, mData.FLDTYPE_BIGINT, false).Equals(0) || Operators.CompareString(columnType, mData.FLDTYPE_INT, false).Equals(0))
                {
                    // Integer columns use the same double bounds, so their minimum and maximum
                    // also come back as doubles.
                    minimum = double.MaxValue;
                    maximum = double.MinValue;
                }
                else if (Operators.CompareString(columnType, mData.FLDTYPE_DATE, false).Equals(0))
                {
                    // Dates are seeded with a late minimum and an early maximum, so any real date
                    // within that span replaces both.
                    minimum = DateAndTime.DateSerial(2499, 1, 1);
                    maximum = DateAndTime.DateSerial(1700, 1, 1);
                    cellValue = RuntimeHelpers.GetObjectValue(minimum);
                }
                else
                {
                    // Any other type is treated as text: values are counted, and summed where they
                    // are numeric, but no minimum or maximum is tracked.
                    fieldType = mData.FLDTYPE_VARCHAR;
                }
                int lastRow = checked(grid.Rows.Count - 1);
                for (rowIndex = 0; rowIndex <= lastRow; rowIndex = checked(rowIndex + 1))
                {
                    // Every row is considered when useSelectedRowsOnly is false; otherwise only
                    // rows whose own Selected flag is set, which in cell-selection modes is not
                    // set just by having selected cells.
                    if ((useSelectedRowsOnly & grid.Rows[rowIndex].Selected) || !useSelectedRowsOnly)
                    {
                        DataGridViewRow row = grid.Rows[rowIndex];
                        // The new-row placeholder and hidden rows are excluded from every
                        // statistic.
                        if (!row.IsNewRow && row.Visible)
                        {
                            if (row.Cells[fieldName].Value != null)
                            {
                                // Values are converted to strings first, so numbers and dates are
                                // re-parsed from their text form below.
                                cellValue = row.Cells[fieldName].Value.ToString();
                                // Late-bound Length on the string: only non-empty text is counted,
                                // so an empty string counts as no value.
                                if (Conversions.ToBoolean(Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(cellValue, null, "Length", new object[0], null, null, null), 0, false)))
                                {
                                    // Unique mode: a value is counted, and added to the total,
                                    // only the first time its lower-cased text appears. Example:
                                    // the values "a", "A" and "b" give a count of 2.
                                    if (functionName.ToLower().Contains("unique"))
                                    {
                                        alreadyCounted = false;
                                        // Linear search over every distinct value seen so far, so
                                        // the work grows with the square of the number of distinct
                                        // values.
                                        int upperBound = uniqueValues.GetUpperBound(0);
                                        for (searchIndex = 0; searchIndex <= upperBound; searchIndex = checked(searchIndex + 1))
                                        {
                                            if (Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(uniqueValues[searchIndex], NewLateBinding.LateGet(cellValue, null, "ToLower", new object[0], null, null, null), false)))
                                            {
                                                alreadyCounted = true;
                                                break;
                                            }
                                        }
                                        if (!alreadyCounted)
                                        {
                                            uniqueIndex = checked(uniqueIndex + 1);
                                            // Grows the array by one and keeps the existing
                                            // entries. For the first distinct value uniqueIndex
                                            // becomes 0 and the size stays 1, which replaces the
                                            // initial null slot.
                                            uniqueValues = (string[])Utils.CopyArray(uniqueValues, new string[checked(uniqueIndex + 1)]);
                                            uniqueValues[uniqueIndex] = Conversions.ToString(NewLateBinding.LateGet(cellValue, null, "ToLower", new object[0], null, null, null));
                                            // Only text that IsNumeric accepts is added to the
                                            // total, so a text column can still produce a total.
                                            if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(cellValue)))
                                            {
                                                runningTotal += double.Parse(Conversions.ToString(cellValue));
                                            }
                                            valueCount = checked(valueCount + 1);
                                        }
                                    }
                                    else
                                    {
                                        // Every non-empty value raises the count, numeric or not,
                                        // but only numeric text adds to the total. Example: "12"
                                        // and "x" give a count of 2 and a total of 12.
                                        if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(cellValue)))
                                        {
                                            runningTotal += double.Parse(Conversions.ToString(cellValue));
                                        }
                                        valueCount = checked(valueCount + 1);
                                    }
                                    string valueType = fieldType;
                                    // How minimum and maximum are tracked depends on the column
                                    // type: dates compare as DateTime values, numbers as doubles,
                                    // and text is not tracked.
                                    if (Operators.CompareString(valueType, mData.FLDTYPE_DATE, false).Equals(0))
                                    {
                                        if (Information.IsDate(RuntimeHelpers.GetObjectValue(cellValue)))
                                        {
                                            // DateValue keeps only the date part, so times within
                                            // one day do not affect the minimum or maximum.
                                            cellValue = DateAndTime.DateValue(Conversions.ToString(cellValue));
                                            if (Conversions.ToBoolean(Operators.ConditionalCompareObjectLess(cellValue, minimum, false)))
                                            {
                                                minimum = RuntimeHelpers.GetObjectValue(cellValue);
                                            }
                                            if (Conversions.ToBoolean(Operators.ConditionalCompareObjectGreater(cellValue, maximum, false)))
                                            {
                                                maximum = RuntimeHelpers.GetObjectValue(cellValue);
                                            }
                                        }
                                    }
                                    else if (Operators.CompareString(valueType, mData.FLDTYPE_BIGINT, false).Equals(0) || Operators.CompareString(valueType, mData.FLDTYPE_INT, false).Equals(0) || Operators.CompareString(valueType, mData.FLDTYPE_DECIMAL, false).Equals(0) || Operators.CompareString(valueType, mData.FLDTYPE_NUMERIC, false).Equals(0))
                                    {
                                        if (Information.IsNumeric(RuntimeHelpers.GetObjectValue(cellValue)))
                                        {
                                            // Values are compared as doubles, so "9" is smaller
                                            // than "10", unlike in a text comparison.
                                            cellValue = double.Parse(Conversions.ToString(cellValue));
                                            if (Conversions.ToBoolean(Operators.ConditionalCompareObjectLess(cellValue, minimum, false)))
                                            {
                                                minimum = RuntimeHelpers.GetObjectValue(cellValue);
                                            }
                                            if (Conversions.ToBoolean(Operators.ConditionalCompareObjectGreater(cellValue, maximum, false)))
                                            {
                                                maximum = RuntimeHelpers.GetObjectValue(cellValue);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                grid = null;
                // Outputs are written only after the whole loop has finished; if anything throws
                // first, the catch sets them to zero instead.
                countValue = valueCount;
                totalValue = runningTotal;
                // With no counted values this is 0.0 divided by 0, which yields NaN for doubles
                // rather than an exception.
                averageValue = runningTotal / (double)valueCount;
                minValue = RuntimeHelpers.GetObjectValue(minimum);
                maxValue = RuntimeHelpers.GetObjectValue(maximum);
                // The caller's formula now holds only the function name; for example,
                // "@Count([Qty])" becomes "Count".
                formula = functionName;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // A failure anywhere in the scan, such as an unknown column name, returns false
                // with all numeric outputs and both bounds reset to 0.
                succeeded = false;
                countValue = 0;
                totalValue = 0.0;
                averageValue = 0.0;
                minValue = 0;
                maxValue = 0;
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                uniqueValues = null;
            }
            return succeeded;
        }

        /// <summary>
        /// Builds a grouped summary of the grid's bound data. The user picks text or date columns
        /// to group by and number columns to total and average. Both choices are saved per
        /// tableName in gPrefs and pre-checked next time, and the result opens as a worksheet
        /// captioned worksheetCaption. The grid must be bound to a DataView whose data has a KeyID
        /// column, because rows are counted with COUNT(KeyID).
        /// </summary>
        internal static void ShowGridSummary(ref DataGridView dtGridView, string tableName, string worksheetCaption = "Summary")
        {
            // fieldNames, fieldCaptions and fieldTypes are filled together for each usable column,
            // so one index refers to the same column in each of them; captions returned by the
            // dialogs are mapped back to names through that shared index.
            ArrayList selectedFields = new ArrayList();
            ArrayList fieldNames = new ArrayList();
            ArrayList fieldCaptions = new ArrayList();
            ArrayList choiceCaptions = new ArrayList();
            ArrayList fieldFormats = new ArrayList();
            ArrayList fieldTypes = new ArrayList();
            string columnNames = "";
            string sortOrder = "";
            string columnTypes = "";
            string savedSetting = "";
            DataTable summaryTable = null;
            // Row filter holding one numbered placeholder clause per group column; a copy is
            // filled in for each distinct group.
            string filterTemplate = "";
            string fieldType = "";
            bool hasGroupFields = false;
            bool hasNumberFields = false;
            string columnCaptions = "";
            int index;
            int lookupIndex;
            try
            {
                DataGridView dataGridView = dtGridView;
                int lastColumn = checked(dataGridView.Columns.Count - 1);
                for (index = 0; index <= lastColumn; index = checked(index + 1))
                {
                    // Only visible columns are offered, and a column without header text is shown
                    // by its name with underscores as spaces.
                    if (dataGridView.Columns[index].Visible)
                    {
                        string name = dataGridView.Columns[index].Name;
                        string caption = dataGridView.Columns[index].HeaderText;
                        if (caption.Length == 0)
                        {
                            caption = name.Replace("_", " ");
                        }
                        fieldType = mData.TranslateSystemTypeToCustom(dtGridView.Columns[index].ValueType.ToString(), false);
                        string left = fieldType;
                        // Format codes are "" for text, "d" for dates, "n0" for whole numbers and
                        // "n2" for decimals; "n0" later selects BIGINT rather than NUMERIC for the
                        // summary columns.
                        if (Operators.CompareString(left, mData.FLDTYPE_VARCHAR, false).Equals(0))
                        {
                            fieldFormats.Add("");
                            hasGroupFields = true;
                        }
                        else if (Operators.CompareString(left, mData.FLDTYPE_DATE, false).Equals(0))
                        {
                            fieldFormats.Add("d");
                            hasGroupFields = true;
                        }
                        else if (Operators.CompareString(left, mData.FLDTYPE_BIGINT, false).Equals(0) || Operators.CompareString(left, mData.FLDTYPE_INT, false).Equals(0))
                        {
                            // Integer columns named Item_No or Reference_No are left out entirely,
                            // because clearing name skips the adds below.
                            if (Operators.CompareString(name, "Item_No", false).Equals(0) | Operators.CompareString(name, "Reference_No", false).Equals(0))
                            {
                                name = "";
                            }
                            else
                            {
                                fieldFormats.Add("n0");
                                hasNumberFields = true;
                            }
                        }
                        else if (Operators.CompareString(left, mData.FLDTYPE_DECIMAL, false).Equals(0) || Operators.CompareString(left, mData.FLDTYPE_NUMERIC, false).Equals(0))
                        {
                            fieldFormats.Add("n2");
                            hasNumberFields = true;
                        }
                        else
                        {
                            // Columns of any other type are left out of both the group and the
                            // number choices.
                            name = "";
                        }
                        if (name.Length > 0)
                        {
                            fieldNames.Add(name);
                            fieldCaptions.Add(caption);
                            fieldTypes.Add(fieldType);
                        }
                    }
                }
                // Each missing kind of column ends the method with an information box before any
                // dialog opens.
                if (!hasGroupFields)
                {
                    MessageBox.Show("There are no text or date fields to Group By.", "No Text or Date Fields", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (!hasNumberFields)
                {
                    MessageBox.Show("There are no number fields to Summarize.", "No Number Fields", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The saved group choice is a list of captions joined by '|', for example
                // "Region|Order Date", and those items are pre-checked in the dialog.
                savedSetting = gPrefs.ReadSetting("GridSummary", tableName + "_SummaryFields", false);
                if (savedSetting.Length > 0)
                {
                    string[] savedValues = savedSetting.Split(new char[]
                    {
                        '|'
                    });
                    selectedFields = new ArrayList();
                    foreach (string savedValue in savedValues)
                    {
                        selectedFields.Add(savedValue);
                    }
                }
                int lastFieldIndex = checked(fieldNames.Count - 1);
                // Only captions of text and date columns are offered as group choices.
                for (index = 0; index <= lastFieldIndex; index = checked(index + 1))
                {
                    string left = fieldTypes[index].ToString();
                    if (Operators.CompareString(left, mData.FLDTYPE_VARCHAR, false).Equals(0) || Operators.CompareString(left, mData.FLDTYPE_DATE, false).Equals(0))
                    {
                        choiceCaptions.Add(fieldCaptions[index].ToString());
                    }
                }
                // The dialog returns the checked captions; a null or empty result ends the method
                // without a message.
                ArrayList groupFields = gDialogs.ShowCheckListBox(choiceCaptions, selectedFields, "Choose Summary (Group By) Field(s)", false, false, false);
                if (groupFields != null && groupFields.Count > 0)
                {
                    filterTemplate = "";
                    // Holds the real column names in the chosen order, for the distinct-group
                    // query below.
                    string[] groupColumnNames = new string[checked(groupFields.Count - 1 + 1)];
                    int lastGroupIndex = checked(groupFields.Count - 1);
                    for (index = 0; index <= lastGroupIndex; index = checked(index + 1))
                    {
                        string groupField = groupFields[index].ToString();
                        bool isDateField = false;
                        int lastCaptionIndex = checked(fieldCaptions.Count - 1);
                        // Maps the chosen caption back to a column name. If two columns share a
                        // caption, the first one wins; an unmatched caption is used as the name
                        // itself.
                        for (lookupIndex = 0; lookupIndex <= lastCaptionIndex; lookupIndex = checked(lookupIndex + 1))
                        {
                            if (Operators.CompareString(fieldCaptions[lookupIndex].ToString(), groupField, false).Equals(0))
                            {
                                groupField = fieldNames[lookupIndex].ToString();
                                isDateField = Operators.CompareString(fieldTypes[lookupIndex].ToString(), mData.FLDTYPE_DATE, false).Equals(0);
                                break;
                            }
                        }
                        groupColumnNames[index] = groupField;
                        // Each group column adds "Name ASC, " to the sort string, and the trailing
                        // comma is trimmed later. Example: "Region ASC, Order_Date ASC".
                        sortOrder = sortOrder + groupField + " ASC, ";
                        if (isDateField)
                        {
                            // Date clauses use # delimiters and text clauses use single quotes,
                            // each tagged with the group position. Example for Region then
                            // Order_Date: "Region = 'TEXTVALUE0' AND Order_Date = #DATEVALUE1# AND
                            // ".
                            filterTemplate = filterTemplate + groupField + " = #DATEVALUE" + index.ToString() + "# AND ";
                            columnNames = columnNames + groupField + "|";
                            columnTypes = columnTypes + mData.FLDTYPE_DATE + "|";
                        }
                        else
                        {
                            filterTemplate = filterTemplate + groupField + " = 'TEXTVALUE" + index.ToString() + "' AND ";
                            columnNames = columnNames + groupField + "|";
                            columnTypes = columnTypes + mData.FLDTYPE_VARCHAR + "|";
                        }
                    }
                    // The group choices are saved now, before the number dialog, so they are
                    // remembered even if the user then picks no number fields.
                    savedSetting = "";
                    int lastSavedGroupIndex = checked(groupFields.Count - 1);
                    for (index = 0; index <= lastSavedGroupIndex; index = checked(index + 1))
                    {
                        savedSetting = savedSetting + groupFields[index].ToString() + "|";
                    }
                    savedSetting = savedSetting.TrimEnd(new char[]
                    {
                        '|'
                    });
                    gPrefs.SaveSetting("GridSummary", tableName + "_SummaryFields", savedSetting, false);
                    // The summary columns so far are the group columns followed by Total_Count;
                    // each number column adds a _Total and _Average pair below.
                    columnNames = columnNames + "Total_Count|";
                    columnTypes = columnTypes + mData.FLDTYPE_INT + "|";
                    // Trim removes the final space and TrimEnd the final comma, which leaves a
                    // valid DataView sort string.
                    sortOrder = sortOrder.Trim();
                    sortOrder = sortOrder.TrimEnd(new char[]
                    {
                        ','
                    });
                    selectedFields = new ArrayList();
                    // Follows the same saved-choice flow as the group fields, under the
                    // _NumberFields key.
                    savedSetting = gPrefs.ReadSetting("GridSummary", tableName + "_NumberFields", false);
                    if (savedSetting.Length > 0)
                    {
                        string[] savedNumberValues = savedSetting.Split(new char[]
                        {
                            '|'
                        });
                        selectedFields = new ArrayList();
                        foreach (string savedNumberValue in savedNumberValues)
                        {
                            selectedFields.Add(savedNumberValue);
                        }
                    }
                    choiceCaptions = new ArrayList();
                    int lastNumberFieldIndex = checked(fieldNames.Count - 1);
                    // Number choices are the captions of int, bigint, decimal and numeric columns,
                    // so Item_No and Reference_No never appear.
                    for (index = 0; index <= lastNumberFieldIndex; index = checked(index + 1))
                    {
                        string left = fieldTypes[index].ToString();
                        if (Operators.CompareString(left, mData.FLDTYPE_INT, false).Equals(0) || Operators.CompareString(left, mData.FLDTYPE_BIGINT, false).Equals(0) || Operators.CompareString(left, mData.FLDTYPE_DECIMAL, false).Equals(0) || Operators.CompareString(left, mData.FLDTYPE_NUMERIC, false).Equals(0))
                        {
                            choiceCaptions.Add(fieldCaptions[index].ToString());
                        }
                    }
                    selectedFields = gDialogs.ShowCheckListBox(choiceCaptions, selectedFields, "Choose Which Number Fields to Summarize", false, false, false);
                    if (selectedFields.Count == 0)
                    {
                        return;
                    }
                    savedSetting = "";
                    int lastSelectedIndex = checked(selectedFields.Count - 1);
                    for (index = 0; index <= lastSelectedIndex; index = checked(index + 1))
                    {
                        savedSetting = savedSetting + selectedFields[index].ToString() + "|";
                    }
                    savedSetting = savedSetting.TrimEnd(new char[]
                    {
                        '|'
                    });
                    // The number choices are saved before the summary is built, so a later failure
                    // still keeps them.
                    gPrefs.SaveSetting("GridSummary", tableName + "_NumberFields", savedSetting, false);
                    int lastNumberIndex = checked(selectedFields.Count - 1);
                    for (index = 0; index <= lastNumberIndex; index = checked(index + 1))
                    {
                        string numberField = selectedFields[index].ToString();
                        string numberFormat = "";
                        int lastLookupIndex = checked(fieldCaptions.Count - 1);
                        for (lookupIndex = 0; lookupIndex <= lastLookupIndex; lookupIndex = checked(lookupIndex + 1))
                        {
                            if (Operators.CompareString(fieldCaptions[lookupIndex].ToString(), numberField, false).Equals(0))
                            {
                                numberField = fieldNames[lookupIndex].ToString();
                                numberFormat = fieldFormats[lookupIndex].ToString();
                                break;
                            }
                        }
                        // Example: a column Amount adds Amount_Total and Amount_Average, both
                        // typed BIGINT when its format is "n0" and NUMERIC otherwise.
                        columnNames = columnNames + numberField + "_Total|";
                        columnNames = columnNames + numberField + "_Average|";
                        if (Operators.CompareString(numberFormat, "n0", false).Equals(0))
                        {
                            columnTypes = columnTypes + mData.FLDTYPE_BIGINT + "|" + mData.FLDTYPE_BIGINT + "|";
                        }
                        else
                        {
                            columnTypes = columnTypes + mData.FLDTYPE_NUMERIC + "|" + mData.FLDTYPE_NUMERIC + "|";
                        }
                    }
                    // Removes the last " AND" so the template is a complete filter expression; for
                    // one text group this gives "Region = 'TEXTVALUE0'".
                    filterTemplate = filterTemplate.Trim();
                    if (filterTemplate.EndsWith("AND"))
                    {
                        filterTemplate = filterTemplate.Substring(0, checked(filterTemplate.Length - 3)).Trim();
                    }
                    columnNames = columnNames.TrimEnd(new char[]
                    {
                        '|'
                    });
                    columnTypes = columnTypes.TrimEnd(new char[]
                    {
                        '|'
                    });
                    // KeyID becomes the first summary column, with the literal type VARCHAR in
                    // front of the other types.
                    columnNames = "KeyID|" + columnNames;
                    columnTypes = "VARCHAR|" + columnTypes;
                    // If table creation returns null, nothing is shown and no message appears.
                    summaryTable = mData.CreateEmptyTable(ref columnNames, ref columnTypes, "Summary", false);
                    if (summaryTable != null)
                    {
                        // The cast requires the grid's DataSource to be a DataView; any other
                        // source throws, and the catch logs it.
                        DataView dataView = (DataView)dtGridView.DataSource;
                        if (sortOrder.Length > 0)
                        {
                            // This is the grid's own bound view, so the new sort order also shows
                            // in the grid.
                            dataView.Sort = sortOrder;
                        }
                        // ToTable copies the rows the view currently exposes, in sorted order, so
                        // any row filter already on the view also limits the summary.
                        DataTable sortedTable = dataView.ToTable();
                        if (sortedTable != null)
                        {
                            // Each distinct combination of the group columns becomes one summary
                            // row.
                            DataTable distinctGroups = sortedTable.DefaultView.ToTable(true, groupColumnNames);
                            if (distinctGroups != null)
                            {
                                IEnumerator groupEnumerator = null;
                                try
                                {
                                    groupEnumerator = distinctGroups.Rows.GetEnumerator();
                                    while (groupEnumerator.MoveNext())
                                    {
                                        DataRow groupRow = (DataRow)groupEnumerator.Current;
                                        // Each group starts from a fresh copy of the template, and
                                        // each placeholder is then replaced with this group's
                                        // value.
                                        string rowFilter = filterTemplate;
                                        int lastFilterIndex = checked(groupFields.Count - 1);
                                        for (index = 0; index <= lastFilterIndex; index = checked(index + 1))
                                        {
                                            string filterField = groupFields[index].ToString();
                                            bool isDateFilter = false;
                                            int lastFilterLookup = checked(fieldCaptions.Count - 1);
                                            for (lookupIndex = 0; lookupIndex <= lastFilterLookup; lookupIndex = checked(lookupIndex + 1))
                                            {
                                                if (Operators.CompareString(fieldCaptions[lookupIndex].ToString(), filterField, false).Equals(0))
                                                {
                                                    filterField = fieldNames[lookupIndex].ToString();
                                                    isDateFilter = Operators.CompareString(fieldTypes[lookupIndex].ToString(), mData.FLDTYPE_DATE, false).Equals(0);
                                                    break;
                                                }
                                            }
                                            if (isDateFilter)
                                            {
                                                if (groupRow[filterField] != DBNull.Value)
                                                {
                                                    // DataTable filter expressions read #...# date
                                                    // literals in the invariant culture, so the date is
                                                    // written that way whatever the user's locale is.
                                                    rowFilter = rowFilter.Replace("DATEVALUE" + index.ToString(), Conversions.ToDate(groupRow[filterField]).ToString(CultureInfo.InvariantCulture));
                                                }
                                                else
                                                {
                                                    // A null date has no literal to insert, so its
                                                    // clause becomes, for example, "Order_Date IS NULL".
                                                    rowFilter = rowFilter.Replace(" = #DATEVALUE" + index.ToString() + "#", " IS NULL");
                                                }
                                            }
                                            else
                                            {
                                                // Single quotes are doubled so text values can go
                                                // inside the quoted filter literal. A null text
                                                // group filters with IS NULL instead.
                                                if (groupRow[filterField] != DBNull.Value)
                                                {
                                                    string escapedValue = groupRow[filterField].ToString().Replace("'", "''");
                                                    rowFilter = rowFilter.Replace("TEXTVALUE" + index.ToString(), escapedValue);
                                                }
                                                else
                                                {
                                                    rowFilter = rowFilter.Replace(" = 'TEXTVALUE" + index.ToString() + "'", " IS NULL");
                                                }
                                            }
                                        }
                                        DataRow summaryRow = summaryTable.NewRow();
                                        // Group members are counted through KeyID, so source data
                                        // without a KeyID column throws into the catch.
                                        object computed = RuntimeHelpers.GetObjectValue(sortedTable.Compute("COUNT(KeyID)", rowFilter));
                                        int totalCount = 0;
                                        if (computed != null && Information.IsNumeric(RuntimeHelpers.GetObjectValue(computed)))
                                        {
                                            // When Compute returns nothing numeric, Total_Count
                                            // stays 0.
                                            totalCount = Conversions.ToInteger(computed);
                                        }
                                        summaryRow["Total_Count"] = totalCount;
                                        int lastValueIndex = checked(groupFields.Count - 1);
                                        for (index = 0; index <= lastValueIndex; index = checked(index + 1))
                                        {
                                            string groupColumn = groupFields[index].ToString();
                                            // Blank group values are shown with a placeholder such
                                            // as "<Empty Region>"; the placeholder is built from
                                            // the chosen caption, with underscores as spaces.
                                            string displayValue = "<Empty " + groupColumn.Replace("_", " ") + ">";
                                            bool isDateColumn = false;
                                            int lastValueLookup = checked(fieldCaptions.Count - 1);
                                            for (lookupIndex = 0; lookupIndex <= lastValueLookup; lookupIndex = checked(lookupIndex + 1))
                                            {
                                                if (Operators.CompareString(fieldCaptions[lookupIndex].ToString(), groupColumn, false).Equals(0))
                                                {
                                                    groupColumn = fieldNames[lookupIndex].ToString();
                                                    isDateColumn = Operators.CompareString(fieldTypes[lookupIndex].ToString(), mData.FLDTYPE_DATE, false).Equals(0);
                                                    break;
                                                }
                                            }
                                            if (isDateColumn)
                                            {
                                                // A null date stays DBNull in the summary; a
                                                // non-null date is stored from its string form.
                                                if (groupRow[groupColumn] == DBNull.Value)
                                                {
                                                    summaryRow[groupColumn] = DBNull.Value;
                                                }
                                                else
                                                {
                                                    if (groupRow[groupColumn].ToString().Length > 0)
                                                    {
                                                        displayValue = groupRow[groupColumn].ToString();
                                                    }
                                                    summaryRow[groupColumn] = displayValue;
                                                }
                                            }
                                            else
                                            {
                                                // DBNull text converts to "", so a null text group
                                                // also gets the "<Empty ...>" placeholder.
                                                if (groupRow[groupColumn].ToString().Length > 0)
                                                {
                                                    displayValue = groupRow[groupColumn].ToString();
                                                }
                                                summaryRow[groupColumn] = displayValue;
                                            }
                                        }
                                        int lastSummaryIndex = checked(selectedFields.Count - 1);
                                        for (index = 0; index <= lastSummaryIndex; index = checked(index + 1))
                                        {
                                            double numberValue = 0.0;
                                            string numberColumn = selectedFields[index].ToString();
                                            int lastSummaryLookup = checked(fieldCaptions.Count - 1);
                                            for (lookupIndex = 0; lookupIndex <= lastSummaryLookup; lookupIndex = checked(lookupIndex + 1))
                                            {
                                                if (Operators.CompareString(fieldCaptions[lookupIndex].ToString(), numberColumn, false).Equals(0))
                                                {
                                                    // Maps the chosen number caption to its column name,
                                                    // which Compute needs and which names the _Total and
                                                    // _Average columns.
                                                    numberColumn = fieldNames[lookupIndex].ToString();
                                                    break;
                                                }
                                            }
                                            // Compute returns DBNull when the group has no
                                            // non-null values; IsNumeric rejects that, so the
                                            // total stays 0.
                                            computed = RuntimeHelpers.GetObjectValue(sortedTable.Compute("SUM(" + numberColumn + ")", rowFilter));
                                            if (computed != null && Information.IsNumeric(RuntimeHelpers.GetObjectValue(computed)))
                                            {
                                                numberValue = Conversions.ToDouble(computed);
                                            }
                                            summaryRow[numberColumn + "_Total"] = numberValue;
                                            numberValue = 0.0;
                                            // numberValue is reset first so that a non-numeric AVG
                                            // result is stored as 0 rather than reusing the SUM.
                                            computed = RuntimeHelpers.GetObjectValue(sortedTable.Compute("AVG(" + numberColumn + ")", rowFilter));
                                            if (computed != null && Information.IsNumeric(RuntimeHelpers.GetObjectValue(computed)))
                                            {
                                                numberValue = Conversions.ToDouble(computed);
                                            }
                                            summaryRow[numberColumn + "_Average"] = numberValue;
                                        }
                                        summaryTable.Rows.Add(summaryRow);
                                    }
                                }
                                finally
                                {
                                    if (groupEnumerator is IDisposable)
                                    {
                                        (groupEnumerator as IDisposable).Dispose();
                                    }
                                }
                                // An empty summary means no groups were produced, and this is
                                // reported with a message box instead of a worksheet.
                                if (summaryTable.Rows.Count > 0)
                                {
                                    // Builds worksheet captions parallel to the summary columns.
                                    // Each column takes its source field's caption, with " Total"
                                    // or " Average" added for the number pairs; columns matching
                                    // no field name fall back to underscores shown as spaces, for
                                    // example Total_Count becomes 'Total Count'.
                                    int lastSummaryColumn = checked(summaryTable.Columns.Count - 1);
                                    for (index = 0; index <= lastSummaryColumn; index = checked(index + 1))
                                    {
                                        string columnName = summaryTable.Columns[index].ColumnName;
                                        string columnCaption = columnName.Replace("_", " ");
                                        string suffix = "";
                                        if (columnName.EndsWith("_Total"))
                                        {
                                            suffix = "_Total";
                                        }
                                        else if (columnName.EndsWith("_Average"))
                                        {
                                            suffix = "_Average";
                                        }
                                        if (suffix.Length > 0)
                                        {
                                            // Strips the suffix to recover the source field name,
                                            // and turns the suffix into the plain word added to
                                            // the caption.
                                            columnName = columnName.Replace(suffix, "");
                                            suffix = suffix.Replace("_", "");
                                        }
                                        int lastNameIndex = checked(fieldNames.Count - 1);
                                        for (lookupIndex = 0; lookupIndex <= lastNameIndex; lookupIndex = checked(lookupIndex + 1))
                                        {
                                            if (Operators.CompareString(fieldNames[lookupIndex].ToString(), columnName, false).Equals(0))
                                            {
                                                columnCaption = fieldCaptions[lookupIndex].ToString();
                                                break;
                                            }
                                        }
                                        // The suffix word is not added when the caption already
                                        // contains it, so a field captioned "Total Amount" gives
                                        // "Total Amount" for its _Total column rather than "Total
                                        // Amount Total".
                                        if (suffix.Length > 0 && !columnCaption.Contains(suffix))
                                        {
                                            columnCaption = columnCaption + " " + suffix;
                                        }
                                        columnCaptions = columnCaptions + columnCaption + "|";
                                    }
                                    columnCaptions = columnCaptions.TrimEnd(new char[]
                                    {
                                        '|'
                                    });
                                    // Stores an empty SheetColAlign value for Summary-Grid just
                                    // before the worksheet is shown.
                                    gPrefs.UserPrefSave("Summary-Grid", "SheetColAlign", "", false);
                                    // Opens the summary table as the "Summary" worksheet, passing
                                    // the pipe-joined captions in column order.
                                    mData.ShowWorksheet(ref summaryTable, "Summary", true, worksheetCaption, columnCaptions);
                                }
                                else
                                {
                                    MessageBox.Show("Unable to compile Summary Information.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                }
                dataGridView = null;
            }
            catch (Exception ex)
            {
                // Any failure, such as a failed DataView cast or a missing column in Compute, is
                // logged and the method ends without showing a worksheet.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
            finally
            {
                fieldNames = null;
                fieldTypes = null;
                fieldCaptions = null;
                fieldFormats = null;
                selectedFields = null;
                choiceCaptions = null;
            }
        }
    }
}
