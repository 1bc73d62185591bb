/*
 * Bulk data tools for one table display: deduplication, copying a parent's navigator value into
 * child tables, lookup refresh, export, import, swapping and renumbering an autonumber field,
 * toggling Yes/No fields, reformatting text, and recalculating formula fields. Several tools share
 * one pattern: read rows through ReadTableData or ReadDataRow, change them in memory, save each
 * row with SaveDataRow, then report counts through gLogs and the gWait progress bar. ImportData
 * sets the shared _isImporting flag before it calls RecalculateDataTable. That flag is what makes
 * RecalculateDataTable renumber the autonumber field per group, so the order of those two steps
 * matters. Filters are built as SQL text, with apostrophes in key values doubled before quoting.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class objTbl
    {
        /// <summary>
        /// Start deduplicating through a field value (i.e. email or phone number) that should remain unique
        /// </summary>
        private bool DeduplicateTable(string filterText)
        {
            DataTable dtTbl = new DataTable();
            // The prompt wording switches to the Navigator's displayed set when a filter is
            // supplied, because that same filter then limits the rows read below.
            string searchPhrase = "in this table";
            ArrayList dupeToDeleteList = new ArrayList();
            int counter = 0;

            try
            {
                if (filterText.Length > 0)
                {
                    searchPhrase = "currently displayed in the Navigator";
                }

                // Any answer other than Yes returns false before any data is read.
                if (MessageBox.Show("Do you want to de-duplicate all records " + searchPhrase + "?", "Deduplicate Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }

                // Reads the rows that filterText selects, which is the same set the prompt
                // described.
                dtTbl = ReadTableData(false, 0, filterText, "");
                if (dtTbl != null)
                {
                    if (dtTbl.Rows.Count > 0)
                    {
                        string dedupFld = "";
                        string dedupKeep = "";

                        // The dialog hands back the chosen duplicate-check field and the keep
                        // choice through the two ref strings. A false result ends the run without
                        // deleting anything.
                        if (gBase.ShowDeDuplicateDlg(ref dedupFld, ref dedupKeep, _fldNames, _tableName, _dupCheckFld) == false)
                        {
                            return false;
                        }

                        // The keep choice only changes the edit-date sort order passed to
                        // mData.DeDuplicateTable. Any choice containing NEW, compared in upper
                        // case, sorts descending so the latest edit comes first. Every other
                        // choice sorts ascending.
                        string sortText = mData.FLD_EDITDATE + " ASC";
                        if (dedupKeep.ToUpper().Contains("NEW") == true)
                        {
                            sortText = mData.FLD_EDITDATE + " DESC";
                        }

                        // The call returns the key values of the rows marked as duplicates. The
                        // list is passed by ref and is also assigned from the result.
                        dupeToDeleteList = mData.DeDuplicateTable(ref dtTbl, ref dupeToDeleteList, dedupFld, _keyFld, sortText, true, false, false);
                        if (dupeToDeleteList.Count > 0)
                        {
                            if (MessageBox.Show(Strings.FormatNumber(dupeToDeleteList.Count, 0) + " records have been marked as duplicates based on the '" + dedupFld + "' values; do you want to delete them?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Each key is deleted on its own. counter counts only deletions
                                // that report true, so it can end up lower than the number of rows
                                // marked.
                                foreach (var dupeID in dupeToDeleteList)
                                {
                                    string dupeKey = Conversions.ToString(dupeID);
                                    if (DeleteRecord(ref dupeKey, false, false, false, "", true) == true)
                                    {
                                        counter += 1;
                                        gWait.ShowProgressBar(counter.ToString() + " Deleted...");
                                    }
                                }
                            }
                        }
                    }

                    // Clears the progress text before the summary box appears. The refresh below
                    // runs whenever data was read, even if nothing was deleted.
                    gWait.ShowProgressBar("");
                    if (counter > 0)
                    {
                        MessageBox.Show(Strings.FormatNumber(counter, 0) + " records were removed.", "Deduplication Finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // With the form open, the Navigator reloads. Otherwise the attached worksheet
                    // views reload, filtered to the current parent key when they are child
                    // worksheets.
                    if (_frmIsOpen == true)
                    {
                        LoadNavigator(true, true, 0, "", _defSort);
                    }
                    else
                    {
                        // Example: a parent key of O'Neil gives the condition ParentFld =
                        // 'O''Neil', where ParentFld stands for the value of _parentKeyFld.
                        string condText = _parentKeyFld + " = '" + _parentRecordKeyID.Replace("'", "''") + "'";
                        if (_sheet != null)
                        {
                            if (_sheet._isChildWorksheet == false)
                            { condText = ""; }
                            _sheet.LoadDataByParent(condText);
                        }

                        if (_altSheet != null)
                        {
                            if (_altSheet._isChildWorksheet == false)
                            { condText = ""; }
                            _altSheet.LoadDataByParent(condText);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
                // An exception zeroes counter, so the method reports false even if some deletions
                // had already succeeded.
                counter = 0;
            }
            finally
            {
                dtTbl = null;
                gWait.ShowProgressBar("");
            }

            // Returns true only when at least one record was deleted.
            return counter > 0;
        }

        /// <summary>
        /// Apply new parent navigator ID value to all child tables where parent key fld = this display's table's key value
        /// </summary>
        internal void ChildTablesUpdateParentID(bool showResultsMessage)
        {
            int recordCount = 0;
            // The system-field SET clause from mData is put at the front of every child UPDATE.
            string sysGrp = mData.SystemFieldUpdateQry();
            try
            {
                // Only a parent table has child tables to update. Otherwise nothing runs and no
                // message appears.
                if (_isParentTable == false)
                {
                    return;
                }

                // Example: with parent table Orders and child table Items, this becomes UPDATE
                // Items SET <system fields>, NavFld = (SELECT NavFld FROM Orders WHERE
                // Orders.<key> = Items.ParentFld). Each child row thus takes its own parent's
                // navigator value.
                string @base = "UPDATE <tablename> SET " + sysGrp + ", " + _parentNavFld + " = (SELECT " + _parentNavFld + " FROM " + _tableName + " WHERE " + _tableName + "." + mData.FLD_KEYID + " = <tablename>." + _parentKeyFld + ")";
                string[] queryText = null;
                // There is one slot per child table name. Slots for blank names, and for names
                // emptied by AdditionalFilter, stay null in the array that is passed on.
                queryText = new string[_childTbls.GetUpperBound(0) + 1];

                int childTblCnt = _childTbls.GetUpperBound(0);
                int counter = 0;
                for (counter = 0; counter <= childTblCnt; counter++)
                {
                    string childTbl = _childTbls[counter];
                    if (childTbl.Length > 0)
                    {
                        string condText = "";
                        // AdditionalFilter takes the table name by ref and may change it, so the
                        // name is checked again after the call.
                        AdditionalFilter(ref condText, ref childTbl);
                        if (childTbl.Length > 0)
                        {
                            queryText[counter] = @base.Replace("<tablename>", childTbl);
                        }
                    }
                }

                // All the statements go in one call. Its return value is what the message reports
                // as updated records.
                recordCount = gData.ExecuteUpdateQueryArray(_connString, ref queryText, false, false);
                queryText = null;

                if (showResultsMessage == true)
                {
                    MessageBox.Show(Strings.FormatNumber(recordCount, 0) + " records updated.", "Update Succeeded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // When a page object exists, child sheet data reloads for the last record shown,
                // so the new navigator values appear.
                if (_fPage != null)
                {
                    LoadChildSheetData(_lastRecordKey);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Refresh all lookup values in this table based on the lookup sources' original values
        /// </summary>
        private void UpdateFieldFromLookup()
        {
            try
            {
                // Returns how many records changed. The Navigator reloads only when that number is
                // above zero, so a run with no changes leaves the display as it is.
                int recordCount = mData.UpdateTableFromLookupSource(_tableName);
                if (recordCount > 0)
                {
                    LoadNavigator(true, true, 0);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Display form for exporting data records as CSV or Excel format to the user's desktop
        /// </summary> 
        internal void ExportData(string filterText, string recordKeyID, bool exportAll, bool exportDisplayed, bool exportRecord, bool showMessage = false)
        {
            DataTable dtTbl = null;
            string searchPhrase = "in this table";
            int recordCount = 0;
            bool doExport = true;

            try
            {
                // The filter is chosen in this order. A caller filter is used as given and any
                // recordKeyID is then ignored. Otherwise a record key exports the selected rows or
                // that one record. Otherwise every row whose IsDeleted is 'No' is exported.
                if (filterText.Length > 0)
                {
                    searchPhrase = "all records currently displayed?";
                }
                else if (recordKeyID.Length > 0)
                {
                    // With exportRecord set, a multi-row selection replaces the single key. The
                    // primary sheet's selection is used first, then the alternate sheet's.
                    if (exportRecord == true)
                    {
                        ArrayList rowList = null;
                        if (_sheet != null)
                        {
                            rowList = _sheet.SelectedRowIDs();
                        }
                        else if (_altSheet != null)
                        {
                            rowList = _altSheet.SelectedRowIDs();
                        }

                        if (rowList != null)
                        {
                            searchPhrase = "the selected record(s)?";

                            foreach (var rowKey in rowList)
                            {
                                // Example: the selected keys A and O'B build 'A', 'O''B', which
                                // becomes _keyFld IN ('A', 'O''B') after the trims below.
                                filterText += "'" + rowKey.ToString().Replace("'", "''") + "', ";
                            }
                            rowList.Clear();

                            // Trim must run first to remove the trailing space. Only then can
                            // TrimEnd strip the final comma; without it the IN list would end in a
                            // comma.
                            filterText = filterText.Trim();
                            filterText = filterText.TrimEnd(new char[] { ',' });
                            filterText = _keyFld + " IN (" + filterText + ")";
                        }
                        else
                        {
                            searchPhrase = "the current record?";
                            filterText = _keyFld + " = '" + recordKeyID.Replace("'", "''") + "'";
                        }
                    }
                    else
                    {
                        searchPhrase = "the current record?";
                        filterText = _keyFld + " = '" + recordKeyID.Replace("'", "''") + "'";
                    }
                }
                else
                {
                    searchPhrase = "all records in this table?";
                    // When no filter and no key are given, all records not flagged as deleted are
                    // exported.
                    filterText = "IsDeleted = 'No'";
                }

                // Without showMessage the export runs without asking.
                if (showMessage == true)
                {
                    doExport = MessageBox.Show("Do you want to export " + searchPhrase, "Export Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }

                // abort now if the user didn't select to export records
                if (doExport == false)
                {
                    return;
                }

                dtTbl = ReadTableData(false, 0, filterText);
                if (dtTbl != null && dtTbl.Rows.Count > 0)
                {
                    // The call returns the number of exported rows, or a negative number on
                    // failure. It runs only when the filter matched at least one row, so an empty
                    // match writes no log entry.
                    recordCount = gData.DataExportFromTable(ref dtTbl, "", _tableName, _fldNames, _fldTypes, _fldLengths, "", "", false, false, false, true, false, "add");

                    // WRITE RESULTS TO ERROR LOG ALWAYS; WE ONLY SHOW THE MESSAGE ON THE MANUAL EXPORT FROM THE TOOLBAR
                    searchPhrase = Strings.FormatNumber(recordCount, 0) + " records exported.";
                    // The message depends on the count. Zero gives the "none" text, one gives the
                    // singular text, a negative count gives the failure text, and any other count
                    // uses the formatted number, e.g. 12 gives "12 records exported."
                    if (recordCount == 0)
                    {
                        searchPhrase = "No records were exported.";
                    }
                    else if (recordCount == 1)
                    {
                        searchPhrase = "This record was successfully exported.";
                    }
                    else if (recordCount < 0)
                    {
                        searchPhrase = "The Export failed; please review the log files for information.";
                    }

                    gLogs.WriteErrorLog(searchPhrase, "Data Export From " + _tableName, showMessage);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessage);
            }
            finally
            {
                dtTbl = null;
                // Clears any progress text the export helper may have left.
                gWait.ShowProgressBar("");
            }
        }

        /// <summary>
        /// Display form for importing data records as CSV or Excel format to the user's desktop
        /// </summary> 
        internal int ImportData(bool showMessage = false, string parentKey = "")
        {
            string badDataServerLoc = "";
            string results = "";
            int recordCount = 0;
            string parentUpdateQry = "";
            string msg = "";

            try
            {
                // Reset first so that the caller sees a reload request only when this run saves
                // rows.
                _reloadGrid = false;
                // Empties the shared import worktable before ImportRecords fills it through ref.
                if (_newTbl.Rows.Count > 0)
                {
                    _newTbl.Rows.Clear();
                }

                // This count is the number of rows read into _newTbl, not yet a save count.
                // badDataServerLoc and msg are filled through ref.
                recordCount = gData.ImportRecords(ref badDataServerLoc, ref _newTbl, ref msg, _tableName, _fldNames, _keyFld, gData.ACCESS_DBPWD, _parentKeyFld, parentKey);
                if (recordCount > 0)
                {
                    // Without showMessage the import goes ahead without confirmation.
                    bool goAhead = true;
                    if (showMessage == true)
                    {
                        goAhead = false;
                        if (MessageBox.Show("There are " + Strings.FormatNumber(recordCount, 0) + " records available to import into this database... do you want to proceed?", "Finish Importing?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            goAhead = true;
                        }
                    }

                    if (goAhead == true)
                    {
                        // This flag must be set before RecalculateDataTable runs, so that it
                        // renumbers the autonumber field. The finally block clears it on every
                        // exit.
                        _isImporting = true;

                        // MAKE SURE WE HAVE THE IMPORTED WORKTABLE
                        if (_newTbl != null)
                        {
                            // MAKE SURE THIS IMPORT FILE CONTAINS THE PARENT KEY FIELD
                            if (_newTbl.Columns.Contains(_parentKeyFld) == false)
                            {
                                // An import file without the parent key column drops the parent
                                // reassignment.
                                parentKey = "";
                            }
                            else // REASSIGN IMPORTED CHILD RECORDS TO THE CURRENT PARENT RECORD
                            {
                                if (_isChildTable == true && parentKey.Length > 0)
                                {
                                    // Looks up the parent's navigator value by its key. An empty
                                    // result means no update query is built.
                                    string parRecordID = gBase.ReadFieldValueByKey(_parentTable, _parentNavFld, parentKey);

                                    // MAKE SURE WE FOUND THE PARENT ID AS EXPECTED
                                    if (parRecordID.Length > 0)
                                    {
                                        string sysGrp = mData.SystemFieldUpdateQry();

                                        // REPLACE ANY EMBEDDED APOSTROPHES FOR SQL SERVER IF USING THIS
                                        parRecordID = parRecordID.Replace("'", "''");
                                        // Example: navigator value N-1 and parent key K give
                                        // UPDATE <table> SET <system fields>, NavFld = 'N-1' WHERE
                                        // ParentFld = 'K'.
                                        parentUpdateQry = "UPDATE " + _tableName + " SET " + sysGrp + ", " + _parentNavFld + " = '" + parRecordID + "' WHERE " + _parentKeyFld + " = '" + parentKey.Replace("'", "''") + "'";
                                    }
                                }
                            }

                            // Before saving, this fills formula fields, renumbers the autonumber
                            // field and truncates over-long text in the worktable.
                            RecalculateDataTable(ref _newTbl);

                            // IF EVERYTHING IS OK, THEN FINALLY WE CAN RUN THE IMPORT PROCESS
                            recordCount = 0;
                            gWait.ShowProgressBar("Importing Table...");
                            // The saved-row count replaces the earlier read count, so the messages
                            // and the return value describe what was actually written.
                            recordCount = gData.SaveDataTable(ref _newTbl, _connString, _tableName, _fldNames, _fldTypes, true, showMessage, _keyFld, _navigatorFld);
                        }

                        if (recordCount > 0)
                        {
                            _reloadGrid = true;
                        }

                        // The parent reassignment runs only after rows were saved. It uses
                        // mData.CurrentConnectionString, not _connString.
                        if (recordCount > 0 && parentUpdateQry.Length > 0)
                        {
                            gWait.ShowProgressBar("Updating " + _parentNavFld.Replace("_", " ") + " Field...");
                            gData.ExecuteUpdateQuery(mData.CurrentConnectionString, parentUpdateQry);
                        }

                        // FINISH
                        gWait.ShowProgressBar("");
                        results = Strings.FormatNumber(recordCount, 0) + " records imported.";
                        if (recordCount == 0)
                        {
                            results = "No records were imported.";
                        }
                        else if (recordCount == 1)
                        {
                            results = "One record was successfully imported.";
                        }
                        else if (recordCount < 0)
                        {
                            results = "The Import failed; please review the log files for information.";
                        }

                        gLogs.WriteErrorLog(results, "Data Imported Into " + _tableName, showMessage);
                        // The Navigator reloads after every confirmed import, including one that
                        // saved nothing.
                        LoadNavigator(true, true, 0, "", _defSort, false, showMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessage);
                // Returns -1 to signal an exception, the same value range the messages treat as a
                // failed import.
                recordCount = -1;
            }
            finally 
            {
                _isImporting = false;
            }

            // DONE
            return recordCount;
        }

        /// <summary>
        /// Swap the autonumbered field values of two records
        /// </summary> 
        private bool SwapAutoNumberValues(string rowOneKey, string rowTwoKey, bool moveDown)
        {
            bool goodSwap = false;
            // Both rows are read with one query. Example: keys A and B give _keyFld = 'A' OR
            // _keyFld = 'B'.
            string queryText = _keyFld + " = '" + rowOneKey.Replace("'", "''") + "' OR " + _keyFld + " = '" + rowTwoKey.Replace("'", "''") + "'";
            DataTable swapTable = null;
            DataRow rowOne = null;
            DataRow rowTwo = null;
            string cntOne = "";
            string cntTwo = "";

            try
            {
                // Raised for the whole swap and cleared in finally.
                _isImporting = true;

                // READ THE TABLE RECORD BASED ON THE KEY FIELD
                swapTable = ReadTableData(false, 0, queryText);
                if (swapTable != null)
                {
                    // Exactly two rows are required. A missing key, or extra rows for a key, skips
                    // the swap and the method returns false.
                    if (swapTable.Rows.Count == 2)
                    {
                        // MAKE SURE WE HAVE AN OBJECT FOR EACH ROW CONTENTS
                        for (int counter = 0; counter <= 1; counter++)
                        {
                            // Key values are compared as exact strings, so each row is matched to
                            // its argument whatever order the query returns them in.
                            if (swapTable.Rows[counter][_keyFld].ToString() == rowOneKey)
                            {
                                rowOne = swapTable.Rows[counter];
                            }
                            else if (swapTable.Rows[counter][_keyFld].ToString() == rowTwoKey)
                            {
                                rowTwo = swapTable.Rows[counter];
                            }
                        }

                        // THE KEY MATCHES FOUND SHOULD HAVE RETURNED BOTH OBJECTS
                        if (rowOne != null && rowTwo != null)
                        {
                            cntOne = rowOne[_autoNumField].ToString();
                            cntTwo = rowTwo[_autoNumField].ToString();

                            // When both values are equal, a plain swap would change nothing, so
                            // one side moves by one first. With moveDown the first row's value
                            // goes up; otherwise the second row's value goes down.
                            if (cntOne == cntTwo)
                            {
                                if (_autoNumFieldType == mData.FLDTYPE_VARCHAR)
                                {
                                    if (Information.IsNumeric(cntOne))
                                    {
                                        if (moveDown == true)
                                        {
                                            // Example: both values are "005" with moveDown. cntOne
                                            // becomes "6", padded to "006". After the swap the
                                            // first row keeps "005" and the second row gets "006".
                                            cntOne = (Conversions.ToInteger(cntOne) + 1).ToString();
                                        }
                                        else
                                        {
                                            cntTwo = (Conversions.ToInteger(cntTwo) - 1).ToString();
                                        }

                                        // Item numbers keep a three-digit width, e.g. 9 becomes
                                        // "009". Longer values are left as they are.
                                        if (_autoNumIsItem == true)
                                        {
                                            if (cntOne.Length < 3)
                                            {
                                                cntOne = cntOne.PadLeft(3, '0');
                                            }

                                            if (cntTwo.Length < 3)
                                            {
                                                cntTwo = cntTwo.PadLeft(3, '0');
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Non-text types use double arithmetic, and the result is
                                    // stored as a string.
                                    if (moveDown == true)
                                    {
                                        cntOne = Conversions.ToString(Conversions.ToDouble(cntOne) + 1);
                                    }
                                    else
                                    {
                                        cntTwo = Conversions.ToString(Conversions.ToDouble(cntTwo) - 1);
                                    }
                                }
                            }

                            // The values cross over: the first row takes the second row's value,
                            // and the second row takes the first's.
                            rowOne.BeginEdit();
                            rowOne[_autoNumField] = cntTwo;
                            rowOne.EndEdit();

                            rowTwo.BeginEdit();
                            rowTwo[_autoNumField] = cntOne;
                            rowTwo.EndEdit();
                            // goodSwap is true when either save returns zero or more, because the
                            // second result is checked only when the first failed.
                            int updatedRows = SaveDataRow(ref rowOne);
                            goodSwap = updatedRows >= 0;
                            updatedRows = SaveDataRow(ref rowTwo);
                            if (goodSwap == false)
                            {
                                goodSwap = updatedRows >= 0;
                            }

                            if (goodSwap == true)
                            {
                                // NOW DO THE SAME FOR THE ALTERNATE DISPLAY
                                AutoNumbersSwapped(ref rowOne, ref rowTwo, _autoNumField);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                swapTable = null;
                rowOne = null;
                rowTwo = null;
                _isImporting = false;
            }

            return goodSwap;
        }

        /// <summary>
        /// Toggles between YES and NO or NO and YES values for Yes/No database fields
        /// </summary>  
        private object ToggleYesNoValue(ArrayList keyList, string fieldName)
        {
            // The result is returned as a boxed bool, set true once any row has been saved.
            bool badScan = false;
            int recordCount = 0;
            DataRow rowData = null; 

            try
            {
                // INDICATE TO FIELD CONTROLS THAT WE'RE IN BATCH-EDIT MODE
                _isBatchEditing = true;

                // TOGGLE THE VALUE ON EACH RECORD IN THE LIST
                for (int fldCnt = 0; fldCnt <= keyList.Count - 1; fldCnt++)
                {
                    // Blank keys are skipped. Every other key is read as a single row and saved on
                    // its own.
                    if (keyList[fldCnt].ToString().Length > 0)
                    {
                        rowData = ReadDataRow(keyList[fldCnt].ToString(), "", "", false);
                        if (rowData != null)
                        {
                            string curVal = rowData[fieldName].ToString();
                            // Only an exact "No" becomes "Yes". Any other value becomes "No",
                            // including "Yes", an empty string or a different case such as "no".
                            if (curVal != "No")
                            {
                                curVal = "No";
                            }
                            else
                            {
                                curVal = "Yes";
                            }

                            rowData.BeginEdit();
                            rowData[fieldName] = curVal;
                            rowData.EndEdit();
                            // Counts only saves that report more than zero rows.
                            if (SaveDataRow(ref rowData) > 0)
                            {
                                recordCount += 1;
                            }
                        }
                    }
                }

                // WHEN COMPLETE DISPLAY THE RESULTS OR LOAD ERROR DESCRIPTION
                if (recordCount > 0)
                {
                    badScan = true;
                    gLogs.WriteErrorLog("ToggleYesNoValue Complete\r\n" + recordCount.ToString() + " records updated.");
                }
            }
            catch (Exception ex)
            {
                badScan = true;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                gWait.ShowProgressBar("");
                // Cleared in finally, so field controls leave batch-edit mode even after an
                // exception.
                _isBatchEditing = false;
            }

            // DONE
            return badScan;
        }

        /// <summary>
        /// Writes sequential, zero-padded numbers into the autonumber field. It numbers either the
        /// rows filterText selects, in sortText order, or the records of keyList, in list order.
        /// Returns true once any row has been saved.
        /// </summary>
        private bool RenumberAutoNumField(string filterText, string sortText = "", ArrayList keyList = null, int gapNo = 1)
        {
            bool badScan = false;
            long autoNo = 1;
            int recordCount = 0;
            int saveCount = 0;

            try
            {
                // With no sort and no key list, the table's default sort is used.
                if (sortText.Length == 0 && keyList == null)
                {
                    sortText = _defSort;
                }

                // A non-empty key list overrides any sort, so numbering follows the list order. An
                // empty list with an empty sort reaches the key-list branch and changes nothing.
                if (keyList != null && keyList.Count > 0)
                {
                    sortText = ""; // FORCE NO SORT SINCE WE JUST NEED TO UPDATE OUR LIST
                }

                // Nothing happens when the table has no autonumber field.
                if (_autoNumField.Length > 0)
                {
                    if (sortText.Length > 0)
                    {
                        DataTable dtTbl = ReadTableData(false, 0, filterText, sortText, true);
                        if (dtTbl != null)
                        {
                            string totalRows = dtTbl.Rows.Count.ToString();
                            saveCount = 0;

                            for (int rowCount = 0; rowCount <= dtTbl.Rows.Count - 1; rowCount++)
                            {
                                saveCount += 1;
                                gWait.ShowProgressBar("Updating " + saveCount.ToString() + " of " + totalRows + "...");

                                dtTbl.Rows[rowCount].BeginEdit();

                                // Example: autoNo starts at 1 with gapNo 10, giving "001", "011",
                                // "021". Values past three digits, such as 1001, are not cut.
                                string colVal = autoNo.ToString().PadLeft(3, '0');
                                dtTbl.Rows[rowCount][_autoNumField] = colVal;
                                dtTbl.Rows[rowCount].EndEdit();

                                DataRow dRow = dtTbl.Rows[rowCount];
                                if (SaveDataRow(ref dRow) > 0)
                                {
                                    recordCount += 1;
                                }

                                // autoNo advances even when a save fails, so the numbers stay
                                // spaced by gapNo.
                                autoNo += gapNo;
                            }
                        }

                        dtTbl = null;
                    }
                    else if (keyList != null)
                    {
                        for (int itemCount = 0; itemCount <= keyList.Count - 1; itemCount++)
                        {
                            if (keyList[itemCount].ToString().Length > 0)
                            {
                                gWait.ShowProgressBar("Updating " + itemCount.ToString() + " of " + keyList.Count.ToString() + "...");

                                DataRow dRow = ReadDataRow(keyList[itemCount].ToString(), "", "", false);

                                if (dRow != null)
                                {
                                    // CLONE FOR LATER WHEN CHECKING FOR DATA MODIFICATIONS ON USERS
                                    _origRow = dRow.Table.NewRow();
                                    // _origRow is a detached copy of the row's values before the
                                    // change. It is replaced for each key processed.
                                    _origRow.ItemArray = dRow.ItemArray;

                                    dRow.BeginEdit();

                                    string colVal = autoNo.ToString().PadLeft(3, '0');
                                    dRow[_autoNumField] = colVal;
                                    dRow.EndEdit();

                                    if (SaveDataRow(ref dRow) > 0)
                                    {
                                        recordCount += 1;
                                    }

                                    // REGARDLESS OF THE RESULT INCREMENT THIS SO WE CONTINUE NUMBERING ACROSS THE REST OF THE RECORDS
                                    autoNo += gapNo;
                                }

                                dRow = null;
                            }
                        }
                    }
                }

                if (recordCount > 0)
                {
                    badScan = true;
                    gLogs.WriteErrorLog("RenumberAutoNumberField Complete\r\n" + recordCount.ToString() + " records updated.");
                }
            }
            catch (Exception ex)
            {
                badScan = true;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                gWait.ShowProgressBar("");
            }

            return badScan;
        }

        /// <summary>
        /// Applies one named text format to each listed column of every row filterText selects,
        /// then saves each row. Returns true once any row has been saved.
        /// </summary>
        private bool UpdateTextFormat(string filterText, ArrayList columnList, string formatText)
        {
            bool badScan = false;
            string findVal = "";
            string replaceVal = "";
            int recordCount = 0;

            try
            {
                // An empty column list skips all the work and returns false.
                if (columnList.Count > 0)
                {
                    DataTable dtTbl = ReadTableData(false, 0, filterText, "", true);
                    if (dtTbl != null)
                    {
                        // IF THIS IS A FIND/REPLACE, GET THE VALUES FIRST
                        if (formatText == "findreplace")
                        {
                            // InputBox returns an empty string when nothing is entered or the box
                            // is cancelled. That ends the run with false before any row is
                            // touched.
                            findVal = Interaction.InputBox("What value do you want to replace?", "Enter Value To Replace");
                            if (findVal.Length > 0)
                            {
                                // An empty replacement is allowed and removes every occurrence of
                                // the find text.
                                replaceVal = Interaction.InputBox("What text do you want to replace '" + findVal + "' with?", "Enter Replacement Text");
                            }
                            else
                            {
                                return false;
                            }
                        }
                        
                        string totalRows = dtTbl.Rows.Count.ToString();
                        // Every row is saved, whether or not its values changed.
                        for (int rowCounter = 0; rowCounter <= dtTbl.Rows.Count - 1; rowCounter++)
                        {
                            dtTbl.Rows[rowCounter].BeginEdit();

                            gWait.ShowProgressBar("Updating " + Conversions.ToString((rowCounter + 1)) + " of " + totalRows + "...");
                            for (int colCounter = 0; colCounter <= columnList.Count - 1; colCounter++)
                            {
                                string colFld = Conversions.ToString(columnList[colCounter]);
                                // Blank column names in the list are skipped.
                                if (colFld.Length > 0)
                                {
                                    // MAKE SURE WE HAVE AN ENTRY TO WORK WITH
                                    string fldVal = dtTbl.Rows[rowCounter][colFld].ToString();
                                    // An unknown formatText leaves the value as read. "proper"
                                    // turns "mARY ann" into "Mary Ann". "phone(" passes true as
                                    // FormatPhoneNumber's second argument. "ssn" passes false to
                                    // FormatTaxID, while "ein" leaves that argument at its
                                    // default.
                                    switch (formatText ?? "")
                                    {
                                        case "upper":
                                            fldVal = fldVal.ToUpper();
                                            break;
                                        case "lower":
                                            fldVal = fldVal.ToLower();
                                            break;
                                        case "proper":
                                            fldVal = Strings.StrConv(fldVal, Microsoft.VisualBasic.VbStrConv.ProperCase);
                                            break;
                                        case "phone-":
                                            fldVal = gText.FormatPhoneNumber(fldVal);
                                            break;
                                        case "phone(":
                                            fldVal = gText.FormatPhoneNumber(fldVal, true);
                                            break;
                                        case "zip":
                                            fldVal = gText.FormatZipCode(fldVal);
                                            break;
                                        case "ssn":
                                            fldVal = gText.FormatTaxID(fldVal, false);
                                            break;
                                        case "ein":
                                            fldVal = gText.FormatTaxID(fldVal);
                                            break;
                                        case "findreplace":
                                            // String.Replace is case-sensitive and replaces every
                                            // occurrence in the value.
                                            fldVal = fldVal.Replace(findVal, replaceVal);
                                            break;
                                    }

                                    // SAVE IT 
                                    dtTbl.Rows[rowCounter][colFld] = fldVal;
                                }
                            }

                            dtTbl.Rows[rowCounter].EndEdit();
                            DataRow dRow = dtTbl.Rows[rowCounter];
                            if (SaveDataRow(ref dRow) > 0)
                            {
                                recordCount += 1;
                            }
                        }
                    }
                }

                if (recordCount > 0)
                {
                    badScan = true;
                    gLogs.WriteErrorLog("UpdateTextFormat Complete\r\n" + recordCount.ToString() + " records updated.");
                }
            }
            catch (Exception ex)
            {
                badScan = true;
                gLogs.WriteToLog(ref ex, true);
            }
            finally
            {
                gWait.ShowProgressBar("");
            }

            // DONE
            return badScan;
        }

        /// <summary>
        /// Force recalculate on any fields that are set up as calculation field on the current data form being displayed
        /// </summary>  
        internal void RecalculateRecord(bool saveRecord = true)
        {
            // WE NEED THE FORM OBJECTS
            if (_cFlds == null)
            {
                // Without form field controls there is nothing to read, so the method returns.
                return;
            }

            DataRow dRow = null;

            try
            {
                // CREATE A NEW DATATABLE OBJECT WITH ONE ROW TO HOLD THE NEW OR MODIFIED DATA
                dRow = CreateNewRecord(false, false);

                // READ THE FORM'S VALUES INTO THIS OBJECT THEN ONLY CONTINUE IF WE READ THE DATA OK
                ctrlFlds formFlds = _cFlds;
                // _cFlds goes through a local that is passed by ref and then written back, so any
                // replacement made by the callee is kept. The redisplay below uses the same
                // pattern.
                bool readOk = ReadRowFromForm(ref formFlds, ref dRow);
                _cFlds = formFlds;
                // A failed read stops before recalculation, so nothing is saved or redisplayed.
                if (readOk == false)
                {
                    return;
                }

                // UPDATE ANY CALCULATION FIELDS IN THIS WORKATBLE ROW
                RecalculateDataRow(ref dRow);

                // SAVE THE DATAROW
                if (saveRecord == true)
                {
                    // A negative save result is logged and shown to the user, but the recalculated
                    // row is still displayed.
                    if (SaveDataRow(ref dRow) < 0)
                    {
                        gLogs.WriteErrorLog("Saving this record failed.", "Unknown Error", true);
                    }
                }

                // LOAD THE RECORD TO THE DATA FORM
                formFlds = _cFlds;
                // Puts the recalculated values back into the form controls.
                gBase.ShowDataRowOnFldCtrl(ref formFlds, ref dRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _tableName, _connString);
                _cFlds = formFlds;

            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                dRow = null;
            }
        }

        /// <summary>
        /// Force recalculate on any fields marked as autocalculate
        /// </summary>  
        internal void RecalculateDataRow(ref DataRow dRow)
        {
            // The field metadata are pipe-delimited lists aligned by position, so element i of
            // each array describes the same field.
            string[] fldNames = _fldNames.Split(new char[] { '|' });
            string[] fldTypes = _fldTypes.Split(new char[] { '|' });
            string[] fldFormats = _fldFormats.Split(new char[] { '|' });
            string[] calcFormulas = _fldCalcs.Split(new char[] { '|' });

            try
            {
                // The row's key value goes along with the metadata. Errors are logged, and the row
                // keeps whatever the calculator had already written.
                gCalcs.CalculateFormulas(ref dRow, ref fldNames, ref fldTypes, ref fldFormats, ref calcFormulas, dRow[_keyFld].ToString());
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldNames = null;
                fldTypes = null;
                calcFormulas = null;
                fldFormats = null;
            }
        }

        /// <summary>
        /// Force recalculate on any fields that are set up as calculation field in the datatable fed into this proc
        /// </summary>  
        internal void RecalculateDataTable(ref DataTable dtTbl)
        {
            string[] fldNames = _fldNames.Split(new char[] { '|' });
            string[] fldTypes = _fldTypes.Split(new char[] { '|' });
            string[] fldFormats = _fldFormats.Split(new char[] { '|' });
            string[] calcFormulas = _fldCalcs.Split(new char[] { '|' });
            // Lengths are needed only here, for the varchar truncation pass.
            string[] fldLengths = _fldLengths.Split(new char[] { '|' });
            string curBatchNo = "";
            int batchCntr = 0;
            string whereCls = "";
            bool renumberAutoNum = false;
            string recordParKeyID = "";
            // Maps each whereCls text to the last number handed out in that group, so numbering
            // continues across rows of the same group within this table.
            Hashtable groupBatchNos = new Hashtable();
            int rowCount = 0;
            int counter;

            try
            {
                // IF THE CALLER HAS FEED INTO US A PROPERLY SET UP AUTONUMBER FIELD, THEN WE WANT TO RENUMBER THE
                // RECORDS TO AVOID REPEATED AUTONUMBERS (THIS IS DONE WHEN AN IMPORT FILE IS OPENED/READ INTO ITS
                // WORKTABLE; IT IS NOT YET THE FULL TABLE

                if (_isImporting == true)
                {
                    if (_autoNumField.Length > 0)
                    {
                        if (dtTbl.Columns.Contains(_autoNumField) == true)
                        {
                            renumberAutoNum = true;

                            // IF THIS IS A CHILD TABLE BEING IMPORTED AND IT CONTAINS THE PARENT KEY COLUMN THEN GET READY TO POSSIBLY SET APPROPRIATE AUTONUMBERS (i.e. FORM ITEM 1, ITEM 2, ETC.)
                            if (_isChildTable == true && dtTbl.Columns.Contains(_parentKeyFld) == true)
                            {
                                // Holding the parent key column name switches on per-parent
                                // grouping below.
                                recordParKeyID = _parentKeyFld;
                            }
                        }
                    }
                }

                // READ EACH RECORD AND MAKE SURE THERE ARE VALUES PROVIDED TO THE FORMULA FIELDS IF NEEDED
                foreach (DataRow tblRow in dtTbl.Rows)
                {
                    DataRow dRow = tblRow;
                    rowCount += 1;
                    gWait.ShowProgressBar("Updating Formulas... " + Strings.FormatNumber(rowCount, 0) + "...");

                    if (renumberAutoNum == true)
                    {
                        // The default group is all undeleted records, one sequence for the whole
                        // worktable.
                        whereCls = "IsDeleted = 'No'";
                        if (recordParKeyID.Length > 0)
                        {
                            // SINCE WE ARE RENUMBERING CHILD RECORDS WE WANT TO RESTART THE AUTO CONTROL WITHIN EACH PARENT 
                            string curRecordParKeyID = dRow[_parentKeyFld].ToString();
                            // A row with an empty parent key falls into the default group.
                            if (curRecordParKeyID.Length > 0)
                            {
                                // Example: parent key P1 gives ParentFld = 'P1' AND IsDeleted =
                                // 'No', so each parent gets its own sequence.
                                whereCls = _parentKeyFld + " = '" + curRecordParKeyID.Replace("'", "''") + "' AND IsDeleted = 'No'";
                            }
                        }

                        // The first row of each whereCls group takes the starting value from
                        // NextAutoNumber and each later row of that group adds one, so a group
                        // of three rows starting at 5 is numbered 5, 6, 7.
                        if (groupBatchNos.ContainsKey(whereCls) == false)
                        {
                            // GET THE HIGHEST NUMBER SO FAR; WE START AT THAT VALUE
                            curBatchNo = NextAutoNumber(whereCls);
                            batchCntr = 0;
                            // A non-numeric starting value leaves batchCntr at 0, so the later
                            // rows of that group count from 1.
                            if (Information.IsNumeric(curBatchNo))
                            {
                                batchCntr = Conversions.ToInteger(curBatchNo);
                            }
                        }
                        else
                        {
                            // Continues from the value stored for this group.
                            batchCntr = (int)groupBatchNos[whereCls] + 1;
                            curBatchNo = batchCntr.ToString();
                        }
                        groupBatchNos[whereCls] = batchCntr;

                        dRow.BeginEdit();

                        // IF FIELD TYPE IS INTEGER WE MUST CAST CORRECTLY OTHERWISE SQL SERVER EXCEPTIONS ON DATA TYPE
                        string fldType = _autoNumFieldType;
                        // Integer types are written as numbers. A non-numeric value is not written
                        // at all for these types.
                        if (fldType == mData.FLDTYPE_BIGINT)
                        {
                            if (Information.IsNumeric(curBatchNo))
                            {
                                dRow[_autoNumField] = Conversions.ToLong(curBatchNo);
                            }
                        }
                        else if (fldType == mData.FLDTYPE_INT)
                        {
                            if (Information.IsNumeric(curBatchNo))
                            {
                                dRow[_autoNumField] = Conversions.ToInteger(curBatchNo);
                            }
                        }
                        else
                        {
                            if (_autoNumIsItem == true)
                            {
                                // Item numbers are padded to three digits, e.g. "7" becomes "007".
                                curBatchNo = curBatchNo.PadLeft(3, '0');
                            }

                            dRow[_autoNumField] = curBatchNo;
                        }
                        dRow.EndEdit();
                    }

                    // Formulas run after renumbering, so any formula reading the autonumber field
                    // sees the new value.
                    gCalcs.CalculateFormulas(ref dRow, ref fldNames, ref fldTypes, ref fldFormats, ref calcFormulas, dRow[_keyFld].ToString());

                    // WE MUST CHECK EVERY VARCHAR TO MAKE SURE IT ISN'T TOO LONG (MS-ACCESS ISN'T AS STRICT AS SQL-SERVER REGARDING THESE)
                    int ttlFlds = fldNames.GetUpperBound(0);
                    // fldTypes and fldLengths are indexed by position in fldNames, so each needs
                    // at least as many entries. A shorter list raises an exception, which is
                    // logged and ends the pass for the remaining rows.
                    for (counter = 0; counter <= ttlFlds; counter++)
                    {
                        if (fldTypes[counter] == mData.FLDTYPE_VARCHAR)
                        {
                            // Conversions.ToInteger throws on a non-numeric length entry, with the
                            // same effect as a short list.
                            int fldLen = Conversions.ToInteger(fldLengths[counter]);
                            // The limit is the stored length, so a field of length 50 keeps at
                            // most 50 characters. A length of 0 leaves the value untouched.
                            string fldText = dRow[fldNames[counter]].ToString();
                            if (fldLen > 0 && fldText.Length > fldLen)
                            {
                                fldText = fldText.Substring(0, fldLen);
                                dRow.BeginEdit();
                                dRow[fldNames[counter]] = fldText;
                                dRow.EndEdit();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                fldNames = null;
                fldTypes = null;
                calcFormulas = null;
                fldFormats = null;
                fldLengths = null;
                // Clears the progress text left by the per-row updates.
                gWait.ShowProgressBar("");
            }
        }
    }
}
