/*
 * Reads, re-saves and summarizes table records by building SQL SELECT text from the class's
 * pipe-delimited field lists and passing it, with a stored-procedure name and the separate filter
 * and sort pieces, to gData.ReadDataTable. ReadTableData is the central reader: ReadDataRow,
 * ReadDataRowByFilter and ResaveTable call it, and the KeyID lookups and PrintReports go through
 * ReadDataRow. ReadFieldList gathers the distinct values of one field and feeds both FillListBoxes
 * and the navigator color dialog. The parallel strings _fldNames, _fldTypes, _fldVisible,
 * _fldFormats, _fldLengths and _fldControls are indexed by the same position, so they must list
 * fields in the same order. Filters, sorting, color settings and conditional formatting come from
 * user preferences, system settings and the navigator, read through the gPrefs, gBase and _cNav
 * members.
 */
using BaseCode6;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class objTbl
    {

#region "Low Level DB"


        /// <summary>
        /// Reads the matching records with the full field list, optionally validates each one, and
        /// saves each back through SaveDataRow, counting the rows where SaveDataRow returned a
        /// positive value. It then reloads the navigator or the child sheets. Returns an empty
        /// string if the user declines, the exception message on failure, and otherwise the current
        /// text of whichRecords.
        /// </summary>
        internal string ResaveTable(string filterText, bool promptUser = true, bool useValidation = false, string reloadFilter = "")
        {
            string returnValue = "";
            var tblData = default(System.Data.DataTable);
            // whichRecords first holds the phrase shown in the confirmation prompt and is later
            // replaced with the result message that is shown and returned.
            string whichRecords = "in this table";
            bool processData = true;
            int intRecordsUpdated = 0;

            try
            {
                if (promptUser)
                {
                    // A non-empty filter means only the navigator's current subset is re-saved, so
                    // the prompt wording changes to match.
                    if (filterText.Length > 0)
                    {
                        whichRecords = "currently displayed in the Navigator";
                    }
                    if (useValidation)
                    {
                        whichRecords += " using all object validation rules";
                    }

                    // With a filter and validation the prompt reads "Do you want to resave all
                    // records currently displayed in the Navigator using all object validation
                    // rules?". Answering No skips all processing and leaves the return value
                    // empty.
                    if (MessageBox.Show("Do you want to resave all records " + whichRecords + "?  " + "Note, this will recalculate all formulas in any calculated fields...", "Re-save Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        processData = false;
                    }
                }
                if (processData)
                {
                    // Both flags are changed before any record is read and are restored to true
                    // and false in the finally block, so an exception part way through still
                    // resets them.
                    _checkDuplicates = false;
                    _isImporting = true;
                    // Reads in full-field mode (not the navigator list) with no row limit and
                    // without the user filter, so only filterText and the default sort shape the
                    // set.
                    tblData = ReadTableData(false, 0, filterText, "", false, false);
                    if (tblData != null)
                    {
                        if (tblData.Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in tblData.Rows)
                            {
                                // The foreach iteration variable cannot be passed by ref in C#, so
                                // the row is copied to a local first.
                                DataRow tblRow = dataRow;
                                if (useValidation)
                                {
                                    ValidateDataRow(ref tblRow, false, false);
                                }

                                // Only a positive return from SaveDataRow counts as an update, and
                                // the progress text shows the running count.
                                if (SaveDataRow(ref tblRow, false, false, true) > 0)
                                {
                                    intRecordsUpdated += 1;
                                    gWait.ShowProgressBar(intRecordsUpdated.ToString() + " Updated...");
                                }
                            }
                        }

                        gWait.ShowProgressBar("");

                        //rebuild the navigator
                        if (intRecordsUpdated > 0)
                        {
                            // The count is formatted with zero decimals and the regional grouping,
                            // so 1234 becomes "1,234 records were updated.".
                            whichRecords = Microsoft.VisualBasic.Strings.FormatNumber(intRecordsUpdated, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " records were updated.";
                            if (_frmIsOpen)
                            {
                                // More than one update reloads the whole navigator, using
                                // reloadFilter in place of filterText when one is given. A single
                                // update only reselects _lastRecordKey.
                                if (intRecordsUpdated > 1)
                                {
                                    if (reloadFilter.Length > 0)
                                    {
                                        filterText = reloadFilter;
                                    }
                                    LoadNavigator(true, true, 0, filterText, _defSort, true, false);
                                }
                                else
                                {
                                    _cNav.SelectNavigatorItem(_lastRecordKey, true);
                                }
                            }
                            else
                            {
                                //The form is a child table display sheet
                                string parentKeyFilter = _parentKeyFld + " = '" + (_parentRecordKeyID ?? "").Replace("'", "''") + "'";
                                // Single quotes in the parent key are doubled, so a key O'Neil
                                // gives a filter like ParentFld = 'O''Neil'. Clearing
                                // parentKeyFilter for a non-child _sheet also leaves it empty for
                                // _altSheet below.
                                if (_sheet != null)
                                {
                                    if (_sheet._isChildWorksheet == false)
                                    {
                                        parentKeyFilter = "";
                                    }
                                    _sheet.LoadDataByParent(parentKeyFilter);
                                }
                                if (_altSheet != null)
                                {
                                    if (_altSheet._isChildWorksheet == false)
                                    {
                                        parentKeyFilter = "";
                                    }
                                    _altSheet.LoadDataByParent(parentKeyFilter);
                                }
                            }
                        }
                        else
                        {
                            whichRecords = "No records were updated.";
                        }

                        // The finish message appears only in interactive mode, but the same text
                        // is still returned to the caller.
                        if (promptUser)
                        {
                            MessageBox.Show(whichRecords, "Update Finished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    returnValue = whichRecords;
                }
            }
            catch (Exception ex)
            {
                // The error is logged, shown to the user only when promptUser is true, and its
                // message becomes the return value.
                gLogs.WriteToLog(ref ex, promptUser);
                returnValue = ex.Message;
            }
            finally
            {
                tblData = null;
                // The progress bar is cleared here as well, so an exception does not leave a stale
                // count on screen.
                gWait.ShowProgressBar("");
                _checkDuplicates = true;
                _isImporting = false;
            }

            return returnValue;
        }


        /// <summary>
        /// Reads the selected record only when a key is supplied, otherwise srcRow stays null. The
        /// row and the table's field metadata, filter and sort are then passed to
        /// gBase.PrintReports.
        /// </summary>
        internal void PrintReports(string selectedKey, string currentFilter, string currentSortOrder)
        {
            var srcRow = default(System.Data.DataRow);
            try
            {
                if (selectedKey.Length > 0)
                {
                    srcRow = ReadDataRow(selectedKey, "", "", false);
                }
                gBase.PrintReports(ref srcRow, _tableName, _fldNames, _fldTypes, _fldFormats, _defLabelTemplate, currentFilter, currentSortOrder);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                srcRow = null;
            }
        }


        /// <summary>
        /// Optionally deletes the saved user filter for this table, empties the in-memory filter
        /// and reloads the navigator with no filter and no sort text.
        /// </summary>
        private void UserFilterClear(bool clearUserPref = true)
        {
            if (clearUserPref)
            {
                gPrefs.UserFilterClearByTable(_tableName);
            }
            _userFilter = "";
            LoadNavigator(true, true, 0, "", "", false, true);
        }

        /// <summary>
        /// The new filter is read back from preferences and the navigator is reloaded only when
        /// SetUserFilter returns true. Otherwise _userFilter keeps its old value.
        /// </summary>
        private void UserFilterUpdate()
        {
            try
            {

                //The code is true so update the filter and reload the Navigator...
                if (gPrefs.SetUserFilter(_tableName, _fldNames, _fldTypes, _fldVisible))
                {
                    _userFilter = gPrefs.UserFilterByTable(_tableName);
                    LoadNavigator(true, true, 0, "", _defSort, true, true);
                }

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Regenerates this table's navigator stored procedures from the navigator field list and
        /// reports the result. Errors are logged and shown only in interactive mode.
        /// </summary>
        private void ReBuildStoredProcs(bool promptUser = true)
        {

            try
            {
                // When promptUser is false the || short-circuits, so the question is never shown
                // and the rebuild always runs.
                if (promptUser == false || MessageBox.Show("Do you want to rebuild the Navigator Stored Procedure for " + _formTitle + "?", "Rebuild?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
                {
                    string msgTemp = "";
                    // The message depends only on the boolean result of ValidateTableStoredProcs,
                    // so a false result gives the generic failure text.
                    msgTemp = gData.ValidateTableStoredProcs(_connString, _navFlds, _tableName, true) ? 
                        "The Navigator script has been sucessfully updated.  Please close and reopen the Navigator to refresh the data." : "The update failed; unknown error.";
                    if (promptUser)
                    {
                        MessageBox.Show(msgTemp, "Update Finished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
            }
        }

#endregion


        /// <summary>
        /// Fills the list of choices for every combo-box and check-list field whose name is not
        /// already in filledList. This method reads filledList but does not add to it. Each field's
        /// control type is looked up at the same position in _fldControls, and the values come from
        /// fixed Yes/No lists, a generated item-number list or the field's distinct active values.
        /// </summary>
        internal void FillListBoxes(ref ctrlFlds cFlds, ref ArrayList filledList)
        {

            ArrayList workingList = new ArrayList();
            string myFilter = mData.FILTER_ACTIVE;
            string controlType = "";
            string thisFld = "";
            bool sortData = true;
            bool includeBlankItem = true;

            // In a checked block any integer overflow in the index arithmetic throws instead of
            // wrapping.
            checked
            {
                string[] fldNames = _fldNames.Split('|');
                // controlNames is indexed by the position in fldNames, so _fldControls must have
                // at least as many entries as _fldNames or the lookup throws and the catch logs
                // it.
                string[] controlNames = _fldControls.Split('|');

                try
                {
                    int loopTo = fldNames.GetUpperBound(0);
                    for (int fldNdx = 0; fldNdx <= loopTo; fldNdx++)
                    {
                        thisFld = fldNames[fldNdx];
                        if (!filledList.Contains(thisFld))
                        {
                            // Display suffixes are removed before matching, so "cbo-yn-cmt"
                            // becomes "cbo-yn" and "cbo-add-hlp" becomes "cbo-add".
                            controlType = controlNames[fldNdx].Replace("-hlp", "");
                            controlType = controlType.Replace("-cmt", "");
                            controlType = controlType.Replace("-clr", "");

                            // The sort and blank-item flags and the list are reset for every field
                            // so settings from a Yes/No field do not carry over.
                            sortData = true;
                            includeBlankItem = true;
                            workingList.Clear();
                            // A control type not listed below leaves workingList empty, so that
                            // field is not filled.
                            switch (controlType ?? "")
                            {
                                // The "+" variant keeps a blank entry, while plain "cbo-yn" below
                                // offers only Yes and No. Both keep Yes before No by turning
                                // sorting off.
                                case "cbo-yn+":
                                    {
                                        // format as a combobox -- Yes/No  -  allow editing
                                        workingList.Add("Yes");
                                        workingList.Add("No");
                                        sortData = false;
                                        includeBlankItem = true;
                                        break;
                                    }

                                case "cbo-yn":
                                    {
                                        // format as a combobox -- Yes/No  -  no editing
                                        workingList.Add("Yes");
                                        workingList.Add("No");
                                        sortData = false;
                                        includeBlankItem = false;
                                        break;
                                    }

                                case "cbo":
                                case "cbo-add":
                                case "cbo-add-clr":
                                case "cbo-btn":
                                    {
                                        // format as a combobox
                                        if (Operators.CompareString(thisFld, "Item_No", false) == 0)
                                        {
                                            // The exact, case-sensitive name Item_No gets a list
                                            // from gText.GenerateItemNoList(1, 100) instead of
                                            // values read from the table.
                                            workingList = gText.GenerateItemNoList(1, 100);
                                        }
                                        else
                                        {
                                            // Values are the field's distinct entries from records
                                            // that match mData.FILTER_ACTIVE.
                                            workingList = ReadFieldList(thisFld, myFilter);

                                            if (sortData == false)
                                            {
                                                break;
                                            }

                                            workingList.Sort();
                                        }
                                        break;
                                    }

                                case "chklst":
                                case "chklst-x":
                                case "chklst-x+":
                                case "chklst+":
                                    {
                                        // Check-list fields use the same active-record distinct
                                        // values as combo boxes and are sorted when sortData is
                                        // set.
                                        workingList = ReadFieldList(thisFld, myFilter);
                                        if (sortData == true)
                                        {
                                            workingList.Sort();
                                        }
                                        break;
                                    }

                            }

                            // The null check guards lists returned by other methods. Only
                            // non-empty lists are sent to the control together with the chosen
                            // sort and blank-item flags.
                            if (workingList != null && workingList.Count > 0)
                            {
                                cFlds.FillComboListBox(workingList, thisFld, sortData, includeBlankItem);
                            }
                            workingList.Clear();
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An exception stops the loop, so fields after the failing one are left
                    // unfilled.
                    gLogs.WriteToLog(ref ex);
                }
                finally
                {
                    workingList.Clear();
                    fldNames = null;
                    controlNames = null;
                }
            }

        }






#region "Reading Data"

        /// <summary>
        /// Builds and runs the table's main SELECT. Navigator mode uses the navigator field list
        /// and the table's navigator stored procedure. Full mode uses all fields, or only the key
        /// and navigator columns when readLinkInfo is set. The user filter, the extra filter, the
        /// security filter and the sort are then merged in. Returns null if an exception occurs.
        /// </summary>
        internal System.Data.DataTable ReadTableData(bool requestNavigatorList = true, int recordsToReturn = 0, string additionalFilter = "", string additionalSort = "", bool includeUserFilter = true, bool showMessage = true, bool readLinkInfo = false)
        {
            System.Data.DataTable returnTable = null;
            string queryString = "";
            string filterList = "";
            string storedProcName = "";
            string originFldList = _fldNames;
            string originListTypes = _fldTypes;
            string originTableName = _tableName;
            bool isBDFconn = false;

            checked
            {
                try
                {
                    // An empty connection string is filled from ActiveConnection and stored in the
                    // field, so later calls reuse it.
                    if (_connString.Length == 0)
                    {
                        // this happens on pages that opened prior to this update
                        _connString = ActiveConnection();
                    }
                    isBDFconn = gDataBDF.IsBDFType(_connString);

                    // Navigator mode swaps in _navFlds and _listTyps and names the procedure by
                    // suffixing the table, e.g. SP_READNAVIGATOR_NAME + "_Customers". The table
                    // name is blanked unless the connection is of the IsBDFType kind.
                    if (requestNavigatorList == true)
                    {
                        originFldList = _navFlds;
                        originListTypes = _listTyps;
                        // always run from overview command so we can work with the navigator field list
                        storedProcName = gData.SP_READNAVIGATOR_NAME + "_" + _tableName;
                        // The pipe list becomes a column list, so "Name|City" gives "SELECT Name,
                        // City FROM Customers".
                        queryString = "SELECT " + originFldList.Replace("|", ", ") + " FROM " + _tableName;
                        if (!isBDFconn)
                        {
                            originTableName = "";
                        }
                    }
                    else
                    {
                        storedProcName = gData.SP_READBYTBL_Ex;
                        if (readLinkInfo)
                        {
                            // Link mode reads only the key and navigator columns.
                            queryString = "SELECT " + _keyFld + ", " + _navigatorFld + " FROM " + _tableName;
                        }
                        else
                        {
                            queryString = "SELECT " + _fldNames.Replace("|", ", ") + " FROM " + _tableName;
                        }
                    }

                    // The user filter is included only when requested and non-empty. The
                    // non-short-circuit & evaluates both sides.
                    if (includeUserFilter & _userFilter.Length > 0)
                    {
                        filterList = _userFilter;
                    }

                    if (additionalFilter.Length > 0)
                    {
                        // Filters are joined with AND, so a user filter "City = 'X'" plus
                        // "IsDeleted = 'No'" gives "City = 'X' AND IsDeleted = 'No'".
                        filterList = filterList.Length > 0 ? filterList + " AND " + additionalFilter : additionalFilter;
                    }

                    if (filterList.Length > 0)
                    {
                        queryString = queryString + " WHERE " + filterList;
                    }

                    // The security filter is inserted through mData.InsertAdditionalQry after the
                    // WHERE clause is built but before ORDER BY is appended. It goes only into the
                    // SQL text, not into filterList.
                    if (_securityFilter.Length > 0)
                    {
                        queryString = mData.InsertAdditionalQry(queryString, _securityFilter);
                    }

                    // An empty sort falls back to _defSort. If both are empty no ORDER BY is
                    // added.
                    if (additionalSort.Length == 0)
                    {
                        additionalSort = _defSort;
                    }

                    if (additionalSort.Length > 0)
                    {
                        queryString = queryString + " ORDER BY " + additionalSort;
                    }

                    // The SQL text and its pieces (procedure name, field list, types, filter,
                    // sort, row limit) are passed together, with recordsToReturn 0 passed through
                    // unchanged.
                    returnTable = gData.ReadDataTable(_connString, queryString, storedProcName, originTableName, "", originFldList, originListTypes, filterList, additionalSort, recordsToReturn, showMessage);
                }
                catch (Exception ex)
                {
                    gLogs.WriteToLog(ref ex);
                    returnTable = null;
                }
            }
            return returnTable;
        }


        /// <summary>
        /// Delegates to ReadDataRow with only a navigator value, which matches either the value as
        /// given or its upper-case form. Returns an empty string when no row matches or an error
        /// occurs.
        /// </summary>
        internal string KeyIDByNavigator(string navigatorValue)
        {
            //Returns the RecordKeyID for the supplied Navigator list item.  Used
            //with the 'link' system to find the RecordKeyID when one isn't supplied.
            var tblRow = default(System.Data.DataRow);
            string returnValue;

            try
            {
                // Only the first matching row is used, in default sort order, so duplicate
                // navigator values resolve to whichever sorts first.
                tblRow = ReadDataRow("", navigatorValue, "", false);
                if (tblRow != null)
                {
                    returnValue = tblRow[_keyFld].ToString();
                    tblRow = null;
                }
                else
                {
                    returnValue = "";
                }
            }
            catch (Exception ex)
            {
                returnValue = "";
                gLogs.WriteToLog(ref ex);
            }

            return returnValue;
        }


        /// <summary>
        /// Any exception from the lookup is logged and an empty string is returned, just as when
        /// nothing matches.
        /// </summary>
        internal string KeyIDByFilter(string filterText)
        {
            //Returns the RecordKeyID for the first record matching the supplied filter.
            var tblRow = default(DataRow);
            string returnValue;

            try
            {
                // With empty key and navigator arguments, ReadDataRow uses filterText as its whole
                // filter.
                tblRow = ReadDataRow("", "", filterText, false);
                if (tblRow != null)
                {
                    returnValue = tblRow[_keyFld].ToString();
                    tblRow = null;
                }
                else
                {
                    returnValue = "";
                }
            }
            catch (Exception ex)
            {
                returnValue = "";
                gLogs.WriteToLog(ref ex);
            }

            return returnValue;
        }


        /// <summary>
        /// Builds one filter with this precedence: record key first, then navigator value, then
        /// customFilter. It reads in full-field mode without the user filter and returns the first
        /// row in default sort order, or null. If all three inputs are empty the filter is empty,
        /// so the first row of the whole table (after the security filter) is returned.
        /// </summary>
        internal System.Data.DataRow ReadDataRow(string recordKeyID, string navigatorValue = "", string customFilter = "", bool showMessage = true)
        {
            System.Data.DataRow returnRow = null;
            string querystring = "";
            var tblData = default(System.Data.DataTable);

            try
            {

                if (recordKeyID.Length > 0)
                {
                    // Quotes are doubled, so key A'1 becomes _keyFld = 'A''1'.
                    querystring = _keyFld + " = '" + recordKeyID.Replace("'", "''") + "'";
                }
                else if (navigatorValue.Length > 0)
                {
                    // Escaping happens before ToUpper, so both comparisons carry the doubled
                    // quotes. The value smith gives Nav = 'smith' OR Nav = 'SMITH'.
                    navigatorValue = navigatorValue.Replace("'", "''");
                    querystring = _navigatorFld + " = '" + navigatorValue + "' OR " + _navigatorFld + " = '" + navigatorValue.ToUpper() + "'";
                }
                else
                {
                    querystring = customFilter;
                }

                tblData = ReadTableData(false, 0, querystring, "", false, showMessage);
                if (tblData != null)
                {
                    if (tblData.Rows.Count >= 1)
                    {
                        // The returned row still belongs to the DataTable read here. Only the
                        // first of several matches is returned.
                        returnRow = tblData.Rows[0];
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                returnRow = null;
            }

            return returnRow;
        }


        /// <summary>
        /// Unlike ReadDataRow, an empty filter returns null without querying at all.
        /// </summary>
        internal System.Data.DataRow ReadDataRowByFilter(string filterText, bool showMessage = true)
        {
            DataRow returnRow = null;
            System.Data.DataTable tblData = null;

            try
            {
                if (filterText.Length > 0)
                {
                    tblData = ReadTableData(false, 0, filterText, "", false, showMessage);
                    if (tblData != null)
                    {
                        if (tblData.Rows.Count >= 1)
                        {
                            returnRow = tblData.Rows[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                returnRow = null;
            }

            return returnRow;
        }


        /// <summary>
        /// Reads one field from the first record that matches filterText, with fieldName and
        /// filterText inserted into the SQL unchanged. With returnLastEditedValue set, the rows are
        /// ordered by the edit-date field, newest first, so row 0 is the most recently edited
        /// match. Returns an empty string when nothing matches or on error.
        /// </summary>
        internal string ReadFieldValueByFilter(string fieldName, string filterText, bool returnLastEditedValue = false)
        {
            string returnValue = "";
            System.Data.DataTable tblData = null;
            string querystring = "";
            string storedProcName = gData.SP_READBYTBL_Ex;
            string fldNames = _fldNames;
            string listTypes = _fldTypes;
            string defSortCol = "";

            try
            {

                //sort by the edit date...
                querystring = "SELECT " + fieldName + " FROM " + _tableName;
                if (filterText.Length > 0)
                {
                    querystring = querystring + " WHERE " + filterText;
                }
                if (returnLastEditedValue)
                {
                    // The descending edit-date sort is passed to the reader as the sort argument
                    // and is reapplied in memory below when more than one row comes back.
                    defSortCol = mData.FLD_EDITDATE + " DESC";
                }

                tblData = gData.ReadDataTable(_connString, querystring, storedProcName, _tableName, "", fldNames, listTypes, filterText, defSortCol, 0, false);
                if (tblData != null)
                {
                    if (tblData.Rows.Count > 0)
                    {
                        // The in-memory sort only runs when there are several rows and a sort was
                        // requested. A single row is already the answer.
                        if (tblData.Rows.Count > 1 & defSortCol.Length > 0)
                        {
                            DataView sortView = tblData.DefaultView;
                            sortView.Sort = defSortCol;
                            // ToTable copies the rows in the view's sorted order, so index 0 of
                            // the new table is the newest edit.
                            tblData = sortView.ToTable();
                        }
                        returnValue = tblData.Rows[0][fieldName].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                returnValue = "";
            }
            finally
            {
                tblData = null;
            }

            return returnValue;
        }


        /// <summary>
        /// Returns the scalar result of an aggregate over one field as text, or an empty string on
        /// error or when the result is not exactly one row.
        /// </summary>
        internal string ReadAggregateValue(string fieldName, string filterText, string calculationType)
        {
            //calculationTypes-->SUM,AVG,COUNT,MIN,MAX
            string returnValue = "";
            System.Data.DataTable tblData = null;
            string querystring = "";
            string storedProcName = gData.SP_READBYTBL_Ex;
            // isSQL decides below whether a dedicated stored procedure is named or the SQL text
            // alone is passed.
            bool isSQL = mData.IsConnStrSQL(_connString);
            string fldNames = _fldNames;
            string listTypes = _fldTypes;

            try
            {
                // For a connection string containing ".sqlite" the function name is lower-cased,
                // otherwise upper-cased, so "sum" becomes "SUM". The switch below compares against
                // upper-case names.
                calculationType = _connString.ToLower().Contains(".sqlite") == false ? calculationType.ToUpper() : calculationType.ToLower();

                // For example, fieldName Amount with filter "Paid = 'Yes'" gives "SELECT
                // SUM(Amount) FROM Orders WHERE Paid = 'Yes'".
                querystring = "SELECT " + calculationType + "(" + fieldName + ") FROM " + _tableName;
                if (filterText.Length > 0)
                {
                    querystring = querystring + " WHERE " + filterText;
                }

                // A calculation type not listed in the switch keeps SP_READBYTBL_Ex as the
                // procedure name.
                if (isSQL)
                {
                    //only if it's SQL can we use stored procs...
                    switch (calculationType)
                    {
                        case "SUM":
                            {
                                storedProcName = gData.SP_SUMFIELDVALUE_Ex;
                                break;
                            }

                        case "AVG":
                            {
                                storedProcName = gData.SP_AVGFIELDVALUE_Ex;
                                break;
                            }

                        case "COUNT":
                            {
                                storedProcName = gData.SP_CNTFIELDVALUE_Ex;
                                break;
                            }

                        case "MAX":
                            {
                                storedProcName = gData.SP_MAXFIELDVALUE_Ex;
                                break;
                            }

                        case "MIN":
                            {
                                storedProcName = gData.SP_MINFIELDVALUE_Ex;
                                break;
                            }

                        case "DISTINCT":
                            {
                                storedProcName = gData.SP_DISTINCTFIELD_Ex;
                                break;
                            }
                    }
                }
                else
                {
                    // Connections that are not the SQL kind get an empty procedure name, leaving
                    // only the SQL text.
                    storedProcName = "";
                }

                tblData = gData.ReadDataTable(_connString, querystring, storedProcName, _tableName, fieldName, fldNames, listTypes, filterText, "", 0, false);
                if (tblData != null)
                {
                    // Only a single-row result is read, from its first column. Zero rows or
                    // several rows leave the result empty.
                    if (tblData.Rows.Count == 1)
                    {
                        returnValue = tblData.Rows[0][0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                returnValue = "";
            }
            finally
            {
                tblData = null;
            }

            return returnValue;
        }


        /// <summary>
        /// Returns the unique non-empty values of one field, in first-seen order or sorted by
        /// sortText. Memo and image fields are read without DISTINCT and their text is split on a
        /// separator. Date fields are reduced to short-date strings. Returns an empty list on
        /// error.
        /// </summary>
        internal ArrayList ReadFieldList(string fieldName, string filterText, string sortText = "")
        {
            ArrayList tblValues = new ArrayList();
            System.Data.DataTable tblData = null;
            string querystring = "";
            string storedProcName = gData.SP_DISTINCTFIELD_Ex;
            bool showDistinctVals = true;
            string[] fldNames = _fldNames.Split('|');
            string[] fldTypes = _fldTypes.Split('|');
            bool useDateConversion = false;

            checked
            {
                try
                {

                    // The loop stops at the first case-sensitive name match. A field missing from
                    // _fldNames keeps the DISTINCT query and no date conversion.
                    int loopTo = fldNames.GetUpperBound(0);
                    for (int ndxFld = 0; ndxFld <= loopTo; ndxFld++)
                    {
                        if (Operators.CompareString(fldNames[ndxFld], fieldName, false) == 0)
                        {
                            string fldType = fldTypes[ndxFld];
                            // Memo and image fields read every row instead of using DISTINCT and
                            // clear the procedure name, so their contents can be split into
                            // separate entries.
                            if (Operators.CompareString(fldType, mData.FLDTYPE_MEMO, false) == 0 || Operators.CompareString(fldType, mData.FLDTYPE_IMAGE, false) == 0)
                            {
                                //memo and image fields
                                showDistinctVals = false;
                                storedProcName = "";
                            }
                            else if (Operators.CompareString(fldType, mData.FLDTYPE_DATE, false) == 0)
                            {
                                //convert all date values to short dates before adding to array
                                useDateConversion = true;
                            }
                            break;
                        }
                    }

                    if (showDistinctVals == false)
                    {
                        querystring = "SELECT " + fieldName + " FROM " + _tableName;
                    }
                    else
                    {
                        // A DISTINCT expression can come back under an unnamed column, which the
                        // lookup of column 0 below handles.
                        querystring = "SELECT DISTINCT(" + fieldName + ") FROM " + _tableName;
                    }

                    if (filterText.Length > 0)
                    {
                        querystring = querystring + " WHERE " + filterText;
                    }

                    if (_securityFilter.Length > 0)
                    {
                        // The security filter is applied to the value list just as it is in
                        // ReadTableData.
                        querystring = mData.InsertAdditionalQry(querystring, _securityFilter);
                    }

                    tblData = gData.ReadDataTable(_connString, querystring, storedProcName, _tableName, fieldName, _fldNames, _fldTypes, filterText, "", 0, false);
                    if (tblData != null)
                    {
                        // sortText is applied in memory through a DataView, and ToTable copies the
                        // rows in that order.
                        if (sortText.Length > 0)
                        {
                            DataView sortView = tblData.DefaultView;
                            sortView.Sort = sortText;
                            tblData = sortView.ToTable();
                        }

                        foreach (DataRow tblDataRow in tblData.Rows)
                        {
                            string colValue = "";
                            // When the result has no column named after the field, the first
                            // column is read instead.
                            if (!tblData.Columns.Contains(fieldName))
                            {
                                colValue = tblDataRow[0].ToString();
                            }
                            else
                            {
                                colValue = tblDataRow[fieldName].ToString();
                            }
                            // Empty values are skipped in every mode, so no blank entry comes from
                            // the data itself.
                            if (colValue.Length > 0)
                            {
                                if (!showDistinctVals)
                                {
                                    // Semicolon is the default. A comma wins whenever one is
                                    // present, so "a;b,c" splits into "a;b" and "c". The pipe is
                                    // chosen only when there is a pipe but no semicolon, so
                                    // "a|b;c" splits into "a|b" and "c".
                                    string separator = ";";
                                    if (!colValue.Contains(separator) & colValue.Contains("|"))
                                    {
                                        separator = "|";
                                    }
                                    else if (colValue.Contains(","))
                                    {
                                        separator = ",";
                                    }
                                    if (colValue.Contains(separator))
                                    {
                                        // Each piece is trimmed, and pieces that are empty after
                                        // trimming are still added once.
                                        string[] parsedFld = colValue.Split(Conversions.ToChar(separator));
                                        int loopTo1 = parsedFld.Length - 1;
                                        for (int lp = 0; lp <= loopTo1; lp++)
                                        {
                                            var parsedValue = parsedFld[lp];
                                            parsedValue = parsedValue.Trim();
                                            // When a piece parses as a date it is converted to the
                                            // current culture's short date, so times are dropped
                                            // and same-day entries merge.
                                            if (useDateConversion & parsedValue.Length > 0 && Information.IsDate(parsedValue))
                                            {
                                                parsedValue = Conversions.ToDate(parsedValue).ToShortDateString();
                                            }

                                            // ArrayList.Contains uses string equality, so the test
                                            // is case-sensitive and "Red" and "red" are both kept.
                                            if (!tblValues.Contains(parsedValue))
                                            {
                                                tblValues.Add(parsedValue);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (useDateConversion & colValue.Length > 0 && Information.IsDate(colValue))
                                        {
                                            colValue = Conversions.ToDate(colValue).ToShortDateString();
                                        }

                                        if (!tblValues.Contains(colValue))
                                        {
                                            tblValues.Add(colValue);
                                        }
                                    }
                                }
                                else
                                {
                                    // Distinct mode applies the same date reduction, so distinct
                                    // date-time values from the database can merge into one entry
                                    // here.
                                    if (useDateConversion & colValue.Length > 0 && Information.IsDate(colValue))
                                    {
                                        colValue = Conversions.ToDate(colValue).ToShortDateString();
                                    }

                                    if (!tblValues.Contains(colValue))
                                    {
                                        tblValues.Add(colValue);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    gLogs.WriteToLog(ref ex);
                    // Any exception empties the list, so callers get either a full result or none.
                    tblValues.Clear();
                }
                finally
                {
                    tblData = null;
                    fldNames = null;
                    fldTypes = null;
                }
            }
            return tblValues;
        }

#endregion


        /// <summary>
        /// Fills the ref strings with field metadata and the current filter and sort. With
        /// printInfoOnly set, only fields with a non-empty visibility entry are included, and image
        /// fields are left out unless includeImages is true. The four outputs stay parallel pipe
        /// lists. Otherwise the full lists are copied unchanged.
        /// </summary>
        internal void DesignInfo(ref string fldNames, ref string fldTypes, ref string fldLengths, ref string fldFormts, ref string currentFilter, ref string sortOrder, bool includeImages = true, bool printInfoOnly = true)
        {
            checked
            {
                try
                {

                    if (printInfoOnly)
                    {
                        string[] origFldNames = _fldNames.Split('|');
                        string[] origFldTypes = _fldTypes.Split('|');
                        string[] origFldVisible = _fldVisible.Split('|');
                        string[] origFldFormat = _fldFormats.Split('|');
                        string[] origFldLengths = _fldLengths.Split('|');
                        int ndxFld = 0;
                        fldNames = "";
                        fldTypes = "";
                        fldFormts = "";

                        int loopTo = origFldNames.GetUpperBound(0);
                        for (ndxFld = 0; ndxFld <= loopTo; ndxFld++)
                        {
                            // Any non-empty visibility entry counts as visible. For example, names
                            // "Name|Notes|Photo" with visibility "1||1", where Photo is an image
                            // field and includeImages is false, give fldNames "Name".
                            if (origFldVisible[ndxFld].Length > 0)
                            {
                                bool includeField = true;
                                if (!includeImages & Operators.CompareString(origFldTypes[ndxFld], mData.FLDTYPE_IMAGE, false) == 0)
                                {
                                    includeField = false;
                                }
                                if (includeField)
                                {
                                    fldNames += origFldNames[ndxFld] + "|";
                                    fldTypes += origFldTypes[ndxFld] + "|";
                                    fldFormts += origFldFormat[ndxFld] + "|";
                                    fldLengths += origFldLengths[ndxFld] + "|";
                                }
                            }
                        }

                        // This removes the trailing pipe. If no field qualifies the string is
                        // empty, Substring throws, the catch logs it, and CurrentFilterSort is
                        // skipped.
                        fldNames = fldNames.Substring(0, fldNames.Length - 1);
                        fldTypes = fldTypes.Substring(0, fldTypes.Length - 1);
                        fldFormts = fldFormts.Substring(0, fldFormts.Length - 1);
                        fldLengths = fldLengths.Substring(0, fldLengths.Length - 1);
                        origFldNames = null;
                        origFldTypes = null;
                        origFldFormat = null;
                        origFldLengths = null;
                        origFldVisible = null;
                    }
                    else
                    {
                        // The unfiltered path hands back the stored lists as they are, including
                        // hidden and image fields.
                        fldNames = _fldNames;
                        fldTypes = _fldTypes;
                        fldFormts = _fldFormats;
                        fldLengths = _fldLengths;
                    }
                    // The filter and sort are filled only after the field lists succeed.
                    CurrentFilterSort(ref currentFilter, ref sortOrder);

                }
                catch (Exception ex)
                {
                    gLogs.WriteToLog(ref ex);
                }
            }

        }


        /// <summary>
        /// Returns pipe lists of the names and types of visible fields, leaving out image fields
        /// unless includeImages is true. It uses the same visibility rule as DesignInfo.
        /// </summary>
        internal void PrintFields(ref string fldNames, ref string fldTypes, bool includeImages = false)
        {
            string[] origFldNames = _fldNames.Split('|');
            string[] origFldTypes = _fldTypes.Split('|');
            string[] origFldVisible = _fldVisible.Split('|');

            checked
            {
                try
                {
                    int ndxFld = 0;
                    fldNames = "";
                    fldTypes = "";

                    int loopTo = origFldNames.GetUpperBound(0);
                    for (ndxFld = 0; ndxFld <= loopTo; ndxFld++)
                    {
                        if (origFldVisible[ndxFld].Length > 0)
                        {
                            bool includeField = true;
                            if (!includeImages & Operators.CompareString(origFldTypes[ndxFld], mData.FLDTYPE_IMAGE, false) == 0)
                            {
                                includeField = false;
                            }
                            if (includeField)
                            {
                                fldNames += origFldNames[ndxFld] + "|";
                                fldTypes += origFldTypes[ndxFld] + "|";
                            }
                        }
                    }

                    // Removes the trailing pipe. When nothing qualified, Substring throws and the
                    // catch logs it, leaving both outputs empty.
                    fldNames = fldNames.Substring(0, fldNames.Length - 1);
                    fldTypes = fldTypes.Substring(0, fldTypes.Length - 1);
                }
                catch (Exception ex)
                {
                    gLogs.WriteToLog(ref ex);
                }
                finally
                {
                    origFldNames = null;
                    origFldTypes = null;
                    origFldVisible = null;
                }
            }

        }


        /// <summary>
        /// The filter starts from the page's navigator filter when a page exists, otherwise from
        /// _userFilter. The navigator control's current filter text is then appended with AND
        /// unless it is already contained in the result. The sort is always _defSort.
        /// </summary>
        internal void CurrentFilterSort(ref string filterText, ref string sortText)
        {
            try
            {
                if (_fPage != null)
                {
                    filterText = _fPage.CurrentNavigatorFilter;
                }
                else
                {
                    filterText = _userFilter;
                }

                if (_fPage != null && _cNav != null)
                {
                    //use the existing filter text (not what's just been entered)
                    string navFilter = _cNav.CurrentFilterText();
                    if (navFilter.Length > 0)
                    {
                        if (filterText.Length > 0)
                        {
                            // The substring test prevents doubling. "City = 'X'" plus "Name LIKE
                            // 'A%'" gives "City = 'X' AND Name LIKE 'A%'", but a navigator filter
                            // already inside the text is not added again.
                            if (!filterText.Contains(navFilter))
                            {
                                filterText = filterText + " AND " + navFilter;
                            }
                        }
                        else
                        {
                            filterText = navFilter;
                        }
                    }
                }

                // Any exception is swallowed silently, leaving the outputs with whatever was
                // assigned before it.
                sortText = _defSort;

            }
            catch (Exception)
            {

            }
        }


#region "Conditional Formatting"


        /// <summary>
        /// Resolves the navigator color settings. User preferences come first: the disabled flag
        /// ("1" means disabled), the selected field, and the values and labels. If colors are
        /// disabled or the user has saved values, those win and the method returns. Otherwise the
        /// field falls back to the system setting, then the incoming value, then _colorFld, and the
        /// values and labels are taken from system settings.
        /// </summary>
        private void ReadNavListColors(ref string colorField, ref string colorValues, ref string colorLabels, ref bool colorsDisabled)
        {
            string originalNavListColorFld = colorField;
            colorsDisabled = false;
            colorValues = "";
            colorLabels = "";

            string navListColorDisabled = gPrefs.UserPrefRead(_tableName, "ColorFieldDisabled", false);
            colorsDisabled = Operators.CompareString(navListColorDisabled, "1", false) == 0;
            string currNavListColorFld = gPrefs.UserPrefRead(_tableName, "ColorFieldSelected", false);
            if (currNavListColorFld.Length > 0)
            {
                colorField = currNavListColorFld;
            }

            // use the user preference or system setting or parameter
            colorValues = gPrefs.UserPrefRead(_tableName, "ColorFieldValues", false);
            colorLabels = gPrefs.UserPrefRead(_tableName, "ColorDisplayValues", false);

            // Returning here keeps the user's own values and labels from being replaced by the
            // system defaults below.
            if (colorsDisabled || colorValues.Length > 0)
            {
                return;
            }

            if (colorField.Length == 0)
            {
                colorField = gBase.ReadSystemSetting(_tableName + "-ColorFieldSelected", false, false);
                if (colorField.Length == 0)
                {
                    colorField = originalNavListColorFld;
                }
            }
            if (colorField.Length == 0)
            {
                colorField = _colorFld;
            }
            // The system values and labels replace the empty user preferences even if they are
            // empty too.
            colorValues = gBase.ReadSystemSetting(_tableName + "-ColorFieldValues", false, false);
            colorLabels = gBase.ReadSystemSetting(_tableName + "-ColorDisplayValues", false, false);
        }


        /// <summary>
        /// Does nothing without a color field. It loads the current settings into the class fields
        /// and reads the field's values from records with IsDeleted = 'No'. The dialog opens only
        /// when there is at least one value. On OK the choices are saved and pushed to the
        /// navigator.
        /// </summary>
        internal void ShowNavColorDialog()
        {
            ArrayList fldValues = new ArrayList();
            try
            {
                if (_colorFld.Length <= 0)
                {
                    return;
                }

                // Passing the fields by ref means the resolved field, values, labels and disabled
                // flag are stored on this instance before the dialog opens.
                ReadNavListColors(ref _colorFld, ref _clrValues, ref _clrLabels, ref _clrsDisabled);
                if (_colorFld.Length > 0)
                {
                    // The values come from ReadFieldList, so they are distinct and have the
                    // security filter applied.
                    fldValues = ReadFieldList(_colorFld, "IsDeleted = 'No'");
                }

                if (fldValues.Count > 0)
                {
                    dlgNavColors dlgNavColors = new dlgNavColors();

                    if (dlgNavColors.PromptForNavColors(ref fldValues, ref _clrValues, ref _clrLabels, ref _clrsDisabled, ref _colorFld, _colorFields, _tableName, true, false))
                    {

                        // ok clicked; save and update the Navigator
                        string hideNavColors = "0";
                        if (_clrsDisabled)
                        {
                            hideNavColors = "1";
                        }

                        gPrefs.UserPrefSave(_tableName, "ColorFieldDisabled", hideNavColors, false);
                        gPrefs.UserPrefSave(_tableName, "ColorFieldSelected", _colorFld, false);
                        gPrefs.UserPrefSave(_tableName, "ColorFieldValues", _clrValues, false);
                        gPrefs.UserPrefSave(_tableName, "ColorDisplayValues", _clrLabels, false);
                        // All four settings go to the user's preferences, but the field, values
                        // and labels are also written as system-wide defaults only when
                        // IsThisMyComputer returns true. The disabled flag is never saved as a
                        // system setting.
                        if (gUtils.IsThisMyComputer())
                        {
                            gBase.SaveSystemSetting(_tableName + "-ColorFieldSelected", _colorFld, false, "", false);
                            gBase.SaveSystemSetting(_tableName + "-ColorFieldValues", _clrValues, false, "", false);
                            gBase.SaveSystemSetting(_tableName + "-ColorDisplayValues", _clrLabels, false, "", false);
                        }

                        // The navigator gets the new field, values and labels right away, without
                        // a reload.
                        _cNav.SetColorParameters(_colorFld, _clrValues, _clrLabels, _tableName);
                    }
                }
                else
                {
                    MessageBox.Show("There are no values entered in the field '" + _colorFld + "'.", "No Data To Color", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                mData.WriteToLog(ref ex, true, "");
            }
            finally
            {
                //nothing to clean up
            }
        }


        /// <summary>
        /// Sends the configured conditional-formatting names, values and colors, plus the
        /// background flag, to the given sheet. When formatting is disabled, empty strings are sent
        /// instead. A null sheet is ignored.
        /// </summary>
        private void SetConditionalFormatting(ref ctrlSheet sheetControl)
        {
            string fldNames = _condFmtFieldNames;
            string fldValues = _condFmtFieldValues;
            string fldColors = _condFmtFieldColors;

            try
            {

                if (!_condFormattingEnabled)
                {
                    fldNames = "";
                    fldValues = "";
                    fldColors = "";
                }

                if (sheetControl != null)
                {
                    sheetControl.SetConditionalFormatting(fldNames, fldValues, fldColors, _condFmtApplyColorsToBackground);
                }

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }


#endregion



    }
}
