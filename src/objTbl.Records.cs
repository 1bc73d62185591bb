/*
 * Manages the records of one configured table: it embeds the table as a child worksheet, opens
 * child pages, creates, saves, copies and deletes rows, and keeps the in-memory navigator table
 * and any child tables in step. Most saves go through SaveDataRow, which fills the auto-number,
 * validates, skips unchanged rows, blocks duplicates and writes through gData, then refreshes
 * sheets, the form, the navigator and related tables. The copy routines build rows in the shared
 * _newTbl, save each one through SaveDataRow and clear _newTbl afterwards. Deletes either flip the
 * IsDeleted flag through SaveDataRow or run a hard DELETE. Each internal method catches and logs
 * its own exceptions instead of letting them reach the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    internal partial class objTbl
    {
        /// <summary>
        /// Builds a child-worksheet control for this table and hands it to the page frmPg to place
        /// at the given position. Returns true only when the table is initialized, the control
        /// initializes and the page's InitChildWorksheet succeeds. parentFilter and recordKeyID go
        /// straight to InitializeControl.
        /// </summary>
        internal bool InitializeChildSheet( ref fPage frmPg, string parentFilter, 
                                            string parentName, string parentKeyID, 
                                            string recordKeyID, int topPosition, int leftPosition)
        {
            bool rVal = false;

            try
            {
                // Nothing is created when the table is not initialized, so rVal stays false.
                if (IsInitialized())
                {
                    // Each call replaces _sheet with a fresh control, so this object holds only
                    // the latest child sheet.
                    _sheet = new ctrlSheet();
                    // The attach button is hidden when the field formats contain "attach".
                    if (this._fldFormats.Contains("attach"))
                    {
                        _sheet.btnAttach.Visible = false;
                    }

                    // The parent key is stored before the control initializes, so later saves,
                    // auto-numbering and reloads are scoped to this parent.
                    _parentRecordKeyID = parentKeyID;

                    ctrlSheet tSheet = _sheet;
                    tSheet.CurrentParentKeyID = _parentRecordKeyID;
                    tSheet.ParentFieldName = _parentNavFld;
                    tSheet.IsChildWorksheet = true;
                    tSheet.IsOnTabControl = true;

                    // Conditional formatting and page placement happen only when this
                    // initialization reports success.
                    if (_sheet.InitializeControl(parentFilter, recordKeyID, this._tableName, this._keyFld,
                        this._navigatorFld, this._fldNames, this._fldLabels, this._fldTypes, this._fldFormats,
                        this._fldVisible, this._fldControls, this._defSort, this._autoNumField, this._autoNumStart,
                        false, _optionSheetBtns, _newItemOptions, _customEditOptions))
                    {
                        ctrlSheet fSheet = _sheet;
                        // The sheet goes through a local because the call takes it by ref and may
                        // return another instance, which is written back to _sheet.
                        SetConditionalFormatting(ref fSheet);
                        _sheet = fSheet;

                        fPage tPage = frmPg;
                        fSheet = _sheet;
                        // The page's InitChildWorksheet result becomes the return value.
                        rVal = tPage.InitChildWorksheet(ref fSheet, topPosition, leftPosition, _tableName, _formTitle);
                        _sheet = fSheet;
                    }
                }

            }
            catch (Exception ex)
            {
                // The VB project-error state is set and cleared around the log write, and the
                // method returns false instead of throwing.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                rVal = false;
                ProjectData.ClearProjectError();
            }
            return rVal;

        }

        /// <summary>
        /// Menu click handler that opens the child table named by the clicked item's caption for
        /// the record currently selected in the navigator.
        /// </summary>
        private void ViewChildWorksheet(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            string keyID = _cNav.CurrentRecordKey();

            string retVal = item.Text;
            // Example: "View Order Lines Worksheet" becomes "Order Lines Worksheet" here, "Order
            // Lines" once the last 9 characters are dropped and trimmed, and "Order_Lines" after
            // spaces are replaced. The caption must contain a space and end in "Worksheet",
            // otherwise Substring throws, and this handler has no catch.
            retVal = retVal.Substring(retVal.IndexOf(" ")).Trim();
            retVal = retVal.Substring(0, checked(retVal.Length - "Worksheet".Length)).Trim();
            retVal = retVal.Replace(" ", "_");
            OpenChildWorksheet(retVal, keyID);
        }

        /// <summary>
        /// Opens a new page for childTbl, filtered to rows whose parent key field equals
        /// parentKeyID. An empty table name opens nothing, and an empty parent key opens the page
        /// with an empty filter.
        /// </summary>
        internal void OpenChildWorksheet(string childTbl, string parentKeyID)
        {
            string cFiler = "";

            try
            {
                if (childTbl.Length > 0)
                {
                    if (parentKeyID.Length > 0)
                    {
                        // Single quotes in the key are doubled because the key is spliced into
                        // filter text.
                        cFiler = _parentKeyFld + " = '" + parentKeyID.Replace("'", "''") + "'";
                    }

                    gBase.OpenNextPage(childTbl, "", true, cFiler);

                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Points the sheet, and the alternate dialog's sheet, at a new parent filter, switching
        /// each between the deleted and undeleted views before it reloads. _parentRecordKeyID is
        /// updated even when neither sheet exists, so later saves use the new parent.
        /// </summary>
        internal void ReloadWorksheetByFilter(string newNavigatorFilter, string parentKeyID, bool isDeletedView)
        {
            try
            {
                _parentRecordKeyID = parentKeyID;

                if ((_sheet != null) && !_sheet.IsDisposed)
                {
                    if (isDeletedView)
                    {
                        _sheet.ShowDeletedView();
                    }
                    else
                    {
                        _sheet.ShowUndeletedView();
                    }

                    gWait.ShowProgressBar("Reading " + _formTitle + " data...");
                    _sheet.LoadDataByParent(newNavigatorFilter);
                }

                // The alternate sheet is reloaded only while its dialog is still open.
                if ((_altDlg != null) && !_altDlg.IsDisposed)
                {
                    if (_altSheet != null)
                    {
                        if (isDeletedView)
                        {
                            _altSheet.ShowDeletedView();
                        }
                        else
                        {
                            _altSheet.ShowUndeletedView();
                        }

                        gWait.ShowProgressBar("Reading " + _formTitle + " data...");
                        _altSheet.LoadDataByParent(newNavigatorFilter);
                    }
                }
                return;

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                return;
            }
            finally
            {
                // Runs on success, on the early returns and after an exception, so the progress
                // bar is always cleared.
                gWait.ShowProgressBar("");
            }

        }

        /// <summary>
        /// Returns, through the ref parameters, the values currently held in _lastRecordKey and
        /// _lastRecordID. SaveDataRow and CopyRecord set these values.
        /// </summary>
        internal void ParentKeyAndName(ref string parentKeyID, ref string parentName)
        {
            try
            {
                parentKeyID = _lastRecordKey;
                parentName = _lastRecordID;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns a new row shaped like this table and not yet added to it, optionally filled with
        /// defaults and an auto-number, or null when anything fails.
        /// </summary>
        internal DataRow CreateNewRecord(bool addDefaultValues, bool isBatchEditing = false)
        {
            DataRow dRow = null;

            try
            {
                // _newTbl is created once from the field names and types and then reused. The copy
                // routines also fill it and clear its rows when they finish.
                if (_newTbl == null)
                {
                    _newTbl = mData.CreateEmptyTable(ref this._fldNames, ref this._fldTypes, this._tableName);
                }
                // NewRow does not add the row to _newTbl, so the caller holds it until it is
                // saved.
                dRow = this._newTbl.NewRow();
                if (addDefaultValues)
                {
                    // Defaults are applied first, so VerifyAutoNumField only assigns a number when
                    // the defaults leave the field blank or zero.
                    gBase.DefaultValuesApplyToRow(ref dRow, ref this._defaultValues, this._fldNames, this._fldTypes, this._fldCalcs, this._tableName);
                }
                VerifyAutoNumField(ref dRow, isBatchEditing);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
                return null;
            }

            return dRow;
        }

        /// <summary>
        /// Fills the auto-number field of dRow while it is still blank or zero. It is skipped
        /// during batch editing or when no auto-number field is configured.
        /// </summary>
        private void VerifyAutoNumField(ref DataRow dRow, bool isBatchEditing = false)
        {
            string dFilter = "";
            try
            {
                if (!isBatchEditing) if (this._autoNumField.Length > 0)
                    {
                        // Only values shorter than two characters are examined: "12" is left
                        // alone, while "", "0" or "7" go on to the type checks below.
                        if (dRow[this._autoNumField].ToString().Length < 2)
                        {
                            // For a child table the next number is computed with a filter limited
                            // to the current parent's undeleted rows; otherwise the filter stays
                            // empty.
                            if (this._isChildTable)
                            {
                                dFilter = _parentKeyFld + " = '" + (_parentRecordKeyID ?? "").Replace("'", "''") + "' AND IsDeleted = 'No'";
                            }
                            // The next number is fetched before the type checks, so for a value
                            // such as "7" it is fetched but not stored.
                            string autoUM = NextAutoNumber(dFilter, "", -1);

                            // A text field is replaced only when it is empty or "0", and a numeric
                            // field only when it is DBNull or zero, so "7" survives in either
                            // case.
                            if (Operators.CompareString(_autoNumFieldType, mData.FLDTYPE_VARCHAR, false) == 0)
                            {
                                string curValue = dRow[_autoNumField].ToString();
                                if (curValue.Length == 0 | (Operators.CompareString(curValue, "0", false) == 0))
                                    dRow[_autoNumField] = autoUM;
                            }
                            else if (Convert.IsDBNull(dRow[this._autoNumField]) || Conversions.ToLong(dRow[this._autoNumField]) == 0L)
                            {
                                if (Operators.CompareString(_autoNumFieldType, mData.FLDTYPE_INT, false) == 0)
                                {
                                    // Int fields get an int and every other non-text type gets a
                                    // long. A non-numeric autoUM throws, and the catch logs it.
                                    dRow[_autoNumField] = Conversions.ToInteger(autoUM);
                                }
                                else
                                { 
                                    dRow[this._autoNumField] = Conversions.ToLong(autoUM);
                                }
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Saves dRow. Returns 1 when written, 0 when the row is unchanged or the write reports no
        /// rows, -1 when validation fails, -2 when a duplicate is found and -9 on an exception.
        /// </summary>
        internal int SaveDataRow(ref DataRow dRow, bool isNewRecord = false, bool promptUser = false, bool validateRow = true)
        {
            int rVal = 0;
            bool dataIsValid = true;
            string origParentKeyID = "";

            try
            {
                // For a child table the row and this object share one parent key. An empty key in
                // the row is filled from _parentRecordKeyID; when _parentRecordKeyID is empty, it
                // is taken from the row instead.
                if (this._isChildTable)
                {
                    origParentKeyID = dRow[this._parentNavFld].ToString();
                    if (_parentRecordKeyID.Length > 0)
                    {
                        if (dRow[this._parentKeyFld].ToString().Length == 0)
                            dRow[this._parentKeyFld] = _parentRecordKeyID;
                    }
                    else
                    {
                        _parentRecordKeyID = dRow[this._parentKeyFld].ToString();
                    }
                }
                else if (this._isParentTable && this._origRow != null && this._origRow[mData.FLD_KEYID].ToString() == dRow[mData.FLD_KEYID].ToString())
                {
                    // A parent's own navigator value before this edit, for the rename check below.
                    origParentKeyID = this._origRow[this._parentNavFld].ToString();
                }

                // The auto-number is filled before validation, so validation sees the assigned
                // number.
                this.VerifyAutoNumField(ref dRow);
                // With validateRow false, as CopyRecordByFilter passes, the row is treated as
                // valid.
                if (validateRow)
                {
                    dataIsValid = this.ValidateDataRow(ref dRow, isNewRecord, promptUser);
                }

                if (dataIsValid)
                {
                    bool canSaveNewRecord = true;
                    // if editing an existing record, check to see if the data has changed
                    if (!isNewRecord & this._origRow != null)
                    {
                        // The change check applies only when _origRow holds the same KeyID; a row
                        // with any other KeyID is saved without comparison.
                        if (Operators.CompareString(this._origRow[mData.FLD_KEYID].ToString(), dRow[mData.FLD_KEYID].ToString(), false) == 0)
                            canSaveNewRecord = gBase.DataRowIsChanged(ref dRow, ref this._origRow, this._fldNames, this._fldTypes, this._fldFormats);
                    }

                    if (canSaveNewRecord & this._checkDuplicates)
                    {
                        string parentKeyFld = "";
                        if (_isChildTable)
                            parentKeyFld = _parentKeyFld;
                        // Duplicates are checked against the navigator table on _dupCheckFld and
                        // scoped by parent key for child tables. A hit returns -2 without writing.
                        if (gBase.DataRowIsDuplicate(ref this._navTbl, ref dRow, this._dupCheckFld, parentKeyFld, promptUser))
                        {
                            canSaveNewRecord = false;
                            rVal = -2;
                        }
                    }

                    // The write happens only when the row is new or changed and not a duplicate; a
                    // count above zero from gData marks success.
                    if (canSaveNewRecord
                        && (gData.SaveDataRow(ref dRow, _connString, _tableName, _fldNames, _fldTypes, isNewRecord, promptUser) > 0))
                    {
                        rVal = 1;

                        string pKeyID = "";
                        // pKeyID stays empty for non-child tables, which sends them to the form
                        // branch below.
                        if (this._isChildTable & this._parentKeyFld.Length > 0)
                        {
                            pKeyID = dRow[this._parentKeyFld].ToString();
                        }

                        if (this._isChildTable & (pKeyID.Length > 0))
                        {
                            // Sheets reload for a new row, or whenever an alternate sheet exists,
                            // but never during import or batch editing.
                            if (((isNewRecord | this._altSheet != null) & !this._isImporting) & !this._isBatchEditing)
                            {
                                if (this._sheet != null)
                                {
                                    // _sheet reloads only when the saved row belongs to the parent
                                    // it shows, and the parent's tab count is then refreshed from
                                    // the reloaded sheet.
                                    if (Operators.CompareString(pKeyID, _parentRecordKeyID, false) == 0)
                                    {
                                        this._sheet.LoadDataByParent(_parentKeyFld + " = '" + _parentRecordKeyID.Replace("'", "''") + "'");
                                        gBase.ParentUpdateRecordCountOnTab(_parentTable, _tableName, this._sheet.RecordCount());
                                    }
                                }
                                if (this._altSheet != null)
                                {
                                    // The alternate sheet reloads its own parent's rows when it
                                    // shows this row's parent; otherwise it reloads with an empty
                                    // filter.
                                    if (Operators.CompareString(this._altSheet.CurrentParentKeyID, pKeyID, false) == 0)
                                    {
                                        this._altSheet.LoadDataByParent(_parentKeyFld + " = '" + pKeyID.Replace("'", "''") + "'");
                                    }
                                    else
                                    {
                                        this._altSheet.LoadDataByParent("");
                                    }
                                }
                            }
                            if (!this._isBatchEditing & !this._isImporting)
                            {
                                // Notifies the parent table that a child row was saved under
                                // pKeyID.
                                gBase.ParentChildRecordSaved(this._tableName, this._parentTable, pKeyID);
                            }
                        }
                        else if (!this._isImporting & !this._isBatchEditing)
                        {
                            // Non-child rows are shown again on the field control; the control
                            // goes through a local because ShowRowOnForm takes it by ref.
                            ctrlFlds fldsCtrl = _cFlds;
                            ShowRowOnForm(ref fldsCtrl, ref dRow);
                            _cFlds = fldsCtrl;
                            if (this._fPage != null)
                            {
                                string eType = "edit";
                                if (isNewRecord)
                                {
                                    eType = "new";
                                }
                                // The edit info uses "new" or "edit", and the saved key becomes
                                // the page's current record.
                                string txt = FormatEditorInfo(ref dRow, eType);
                                this._fPage.ShowEditInfo(txt);
                                this._lastRecordKey = dRow[this._keyFld].ToString();
                                this._fPage.CurrentRecordKey = this._lastRecordKey;
                                // A record added by code while the page is open (a setting saved
                                // from a dialog) is listed too; the navigator skips a key it has.
                                if (isNewRecord && this._cNav != null)
                                {
                                    this._cNav.UpdateNavigatorWithChange(ref dRow, true, false);
                                }
                            }
                            if (_isParentTable)
                            {
                                // navigatorValue is compared with origParentKeyID, the parent's
                                // navigator value taken from _origRow before the edit. When
                                // _origRow held another record, origParentKeyID is empty, so any
                                // non-empty value counts as changed.
                                string navigatorValue = dRow[_parentNavFld].ToString();
                                string deleteStatus = dRow[_deleteFld].ToString();
                                // If a parent's navigator value changed, each child table's copy
                                // of that value is rewritten in one batch, matched by the parent's
                                // key ID. A new record has no children yet.
                                if (!isNewRecord && Operators.CompareString(navigatorValue, origParentKeyID, false) != 0)
                                {
                                    // Quotes are doubled in both values because they are spliced
                                    // into SQL text.
                                    navigatorValue = navigatorValue.Replace("'", "''");
                                    string parentKeyID = dRow[mData.FLD_KEYID].ToString().Replace("'", "''");
                                    string[] _UpdateQueryArray = null;
                                    int childIdx = 0;
                                    var _SystemFieldUpdateQry = mData.SystemFieldUpdateQry();
                                    // One UPDATE per child table, each also setting the system
                                    // fields from SystemFieldUpdateQry.
                                    _UpdateQueryArray = new string[checked(_childTbls.GetUpperBound(0) + 1)];
                                    int lastChild = this._childTbls.GetUpperBound(0);
                                    childIdx = 0;
                                    for (; childIdx <= lastChild; childIdx = checked(childIdx + 1))
                                    {
                                        var childTbl = _childTbls[childIdx];
                                        string cFilter = "";
                                        // AdditionalFilter may change the table name; an empty
                                        // result falls back to the configured child table.
                                        AdditionalFilter(ref cFilter, ref childTbl);
                                        if (childTbl.Length == 0)
                                        {
                                            childTbl = _childTbls[childIdx];
                                        }
                                        _UpdateQueryArray[childIdx] = "UPDATE " + childTbl + " SET " + _SystemFieldUpdateQry + ", " + _parentNavFld + " = '" + navigatorValue + "' WHERE " + _parentKeyFld + " = '" + parentKeyID + "'";
                                    }
                                    // All statements are passed together to
                                    // ExecuteUpdateQueryArray.
                                    childIdx = gData.ExecuteUpdateQueryArray(this._connString, ref _UpdateQueryArray);
                                    _UpdateQueryArray = null;
                                }
                            }
                        }
                        // RecordSaved is skipped during import or batch editing, but the navigator
                        // table is updated after every successful save.
                        if (((!this._isImporting & !this._isBatchEditing)))
                        {
                            RecordSaved(ref dRow, isNewRecord);
                        }

                        UpdateNavTable(ref dRow, isNewRecord);
                    }
                }
                else
                {
                    // -1 marks a row rejected by ValidateDataRow.
                    rVal = -1;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                // -9 marks an exception, regardless of what was already written.
                rVal = -9;
                ProjectData.ClearProjectError();
            }

            return rVal;
        }

        /// <summary>
        /// Writes dRow without auto-numbering, validation, change or duplicate checks and without
        /// refreshing sheets, the form or related tables. It then runs RecordSaved and updates the
        /// navigator table, and returns true when the write reports rows.
        /// </summary>
        internal bool SaveDataRowNoChecks(ref DataRow dRow, bool isNewRecord)
        {
            bool rVal = false;

            try
            {
                if (gData.SaveDataRow(ref dRow, this._connString, this._tableName, this._fldNames, _fldTypes, isNewRecord, false) > 0)
                {
                    rVal = true;
                    RecordSaved(ref dRow, isNewRecord);
                    UpdateNavTable(ref dRow, isNewRecord);
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                rVal = false;
                ProjectData.ClearProjectError();
            }
            return rVal;
        }

        /// <summary>
        /// Mirrors a saved row into _navTbl, the in-memory table behind the navigator, and does
        /// nothing when _navTbl is not loaded.
        /// </summary>
        private void UpdateNavTable(ref DataRow dRow, bool isNewRecord)
        {
            int i = 0;
            try
            {
                if (_navTbl == null)
                {
                    return;
                }
                if (isNewRecord)
                {
                    // A new row copies every navigator column by name, so dRow must hold all of
                    // them. A missing column throws, the catch logs it and no row is added.
                    DataRow newRow = _navTbl.NewRow();
                    int iLastCol = this._navTbl.Columns.Count - 1;
                    for (i = 0; i <= iLastCol; i++)
                    {
                        string colName = _navTbl.Columns[i].ColumnName;
                        if (newRow.Table.Columns.Contains(colName))
                        {
                            newRow[colName] = RuntimeHelpers.GetObjectValue(dRow[colName]);
                        }
                    }
                    _navTbl.Rows.Add(newRow);
                    return;
                }
                string keyID = dRow[this._keyFld].ToString();
                // An edited row is found by key, with quotes doubled. No match, or more than one,
                // leaves _navTbl unchanged.
                DataRow[] navRow = _navTbl.Select(this._keyFld + " = '" + keyID.Replace("'", "''") + "'");
                if (navRow == null || navRow.Length != 1)
                {
                    return;
                }
                navRow[0].BeginEdit();
                int limit = this._navTbl.Columns.Count - 1;
                // Only columns present in dRow's table are copied, so any other navigator columns
                // keep their old values.
                for (i = 0; i <= limit; i++)
                {
                    string navColName = _navTbl.Columns[i].ColumnName;
                    if (dRow.Table.Columns.Contains(navColName))
                    {
                        navRow[0][navColName] = RuntimeHelpers.GetObjectValue(dRow[navColName]);
                    }
                }
                navRow[0].EndEdit();

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, false);
                ProjectData.ClearProjectError();
            }
        }

        #region "Add/Edit Records"
        /// <summary>
        /// Dispatches a template-driven request. A new record is either copied from the row matched
        /// by copyTemplateFilter or opened through AddEditRecord, and an existing record is
        /// deleted, copied or edited. Returns _lastRecordID after a copy, AddEditRecord's result,
        /// or "True"/"False" for a delete.
        /// </summary>
        internal string AddEditRecordByTemplate(string recordKeyID, string recordName, string parentKeyID, string parentName, string copyTemplateFilter, bool isNewRecord, bool isCopyRecord, bool isDeletedRecord)
        {
            string retVal = "";
            try
            {
                if (isNewRecord)
                {
                    // A template filter that matches no key leaves retVal empty and adds nothing.
                    if (copyTemplateFilter.Length > 0)
                    {
                        string copyKeyID = KeyIDByFilter(copyTemplateFilter);
                        if (copyKeyID.Length > 0)
                        {
                            // CopyRecord is told not to prompt, so for a parent table the
                            // template's child rows are copied too.
                            CopyRecord(copyKeyID, false);
                            retVal = _lastRecordID;
                        }
                    }
                    else
                    {
                        retVal = AddEditRecord(ref recordKeyID, isNewRecord, isCopyRecord, isDeletedRecord, 
                                                parentKeyID, parentName, false, true);
                    }
                }
                else if (isDeletedRecord)
                {
                    // The user is prompted. An unmarked record is only marked, while a record
                    // already marked is purged by DeleteRecord.
                    retVal = Conversions.ToString(DeleteRecord(ref recordKeyID, true, false, false, recordName, false));
                }
                else if (isCopyRecord)
                {
                    CopyRecord(recordKeyID, false);
                    retVal = _lastRecordID;
                }
                else
                {
                    retVal = AddEditRecord(ref recordKeyID, isNewRecord, isCopyRecord, isDeletedRecord, 
                                                parentKeyID, parentName, false, true);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // retVal is reset, so a failure returns an empty string.
                retVal = "";
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
            return retVal;
        }
        #endregion

        #region "Copy Records"
        /// <summary>
        /// Copies the first row matched by filterText, overrides fields from the parallel fieldList
        /// and valueList, and saves the copy without validation. For a parent table it also copies
        /// the source's child rows. Returns the new record's navigator value, or "" when nothing
        /// was matched, copied or saved.
        /// </summary>
        internal string CopyRecordByFilter(string filterText, ArrayList fieldList, ArrayList valueList)
        {
            string retVal = "";
            DataRow dRow = null;

            int copiedRecords = 0;
            int i = 0;
            int objCopied = 0;

            try
            {
                _reloadGrid = false;
                if (filterText.Length > 0)
                {
                    dRow = ReadDataRowByFilter(filterText);
                    // A filter that matches no row copies nothing.
                    if (dRow != null)
                    {
                        // _origRow becomes a blank row of the same shape, so SaveDataRow's KeyID
                        // comparisons never match the source.
                        _origRow = dRow.Table.NewRow();
                        string rawAutoNum = "";
                        if (_autoNumField.Length > 0)
                        {
                            // The auto-number here is drawn from all undeleted rows, with no
                            // parent filter even for child tables.
                            rawAutoNum = NextAutoNumber("IsDeleted = 'No'", "", -1);
                        }

                        copiedRecords = gBase.CopyRecord(ref dRow, ref _newTbl,
                           _copyField, _autoNumField, _autoNumIsItem, rawAutoNum, 0);

                        // Only a copy that produced exactly one row in _newTbl continues.
                        if (copiedRecords == 1)
                        {
                            // A null fieldList means no overrides; valueList is replaced at the
                            // same time, so both lists stay empty.
                            if (fieldList == null)
                            {
                                fieldList = new ArrayList();
                                valueList = new ArrayList();
                            }

                            _newTbl.Rows[0].BeginEdit();
                            // Each fieldList entry names a column and valueList holds its value at
                            // the same index, so valueList must be at least as long as fieldList.
                            int lastField = checked(fieldList.Count - 1);
                            i = 0;
                            for (; i <= lastField; i = checked(i + 1))
                            {
                                string fName = fieldList[i].ToString();
                                _newTbl.Rows[0][fName] = RuntimeHelpers.GetObjectValue(valueList[i]);
                            }
                            _newTbl.Rows[0].EndEdit();

                            DataRow newRow = _newTbl.Rows[0];
                            // Saved as a new record, with no prompt and no validation.
                            var intResult = SaveDataRow(ref newRow, true, false, false);

                            if (intResult > 0)
                            {
                                // The keys are read after the save, so any key assigned during
                                // saving is the one used.
                                string copiedKeyID = _newTbl.Rows[0][this._keyFld].ToString();
                                string sourceKeyID = dRow[this._keyFld].ToString();
                                retVal = _newTbl.Rows[0][this._navigatorFld].ToString();
                                ArrayList copiedList = new ArrayList { copiedKeyID };

                                if (this._isParentTable)
                                {
                                    foreach (var child in _childTbls)
                                    {
                                        gWait.ShowProgressBar("Copying " + child + " records...");
                                        // Child rows are copied from the source record to the new
                                        // record in copiedList.
                                        intResult = gBase.ChildCopyRecords(child, sourceKeyID, copiedList);
                                        // A child table that returns -1 adds nothing to objCopied.
                                        if (intResult > -1) objCopied += intResult;
                                    }

                                    gWait.ShowProgressBar("");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
            finally
            {
                // Clearing _newTbl's rows in finally leaves the shared table empty for the next
                // copy.
                if (this._newTbl != null) this._newTbl.Rows.Clear();
                dRow = null;
            }

            return retVal;
        }

        /// <summary>
        /// Copies the record selectedKey, possibly into several rows, saving each with validation
        /// and updating the navigator and sheets. It then copies cross links and, for a parent
        /// table, child rows. Afterwards _lastRecordKey and _lastRecordID name the first saved
        /// copy, and a summary line is logged.
        /// </summary>
        void CopyRecord(string selectedKey, bool prompToCopyChildRecords = true)
        {
            DataRow dRow = null;
            string copiedKey = "";
            string copiedDesc = "";
            bool errorOccurred = false;
            var sqlFilter = "";
            ArrayList copiedRecords = new ArrayList();

            int copiedChildren = 0;
            int copiedCount = 0;
            int i = 0;
            int objCopied = 0;

            try
            {
                this._reloadGrid = false;
                if (selectedKey.Length <= 0)
                {
                    return;
                }

                dRow = this.ReadDataRow(selectedKey, "", "");
                if (dRow != null)
                {
                    // A blank _origRow means SaveDataRow compares nothing from the source.
                    this._origRow = dRow.Table.NewRow();
                    string rawAutoNum = "";
                    if (this._autoNumField.Length > 0)
                    {
                        // With increment-on-copy the next number is drawn table-wide, or from the
                        // current parent's undeleted rows for a child table. Otherwise the copy
                        // reuses the source's number.
                        if (this._autoNumIncrementOnCopy)
                        {
                            if (!this._isChildTable)
                            {
                                sqlFilter = "IsDeleted = 'No'";
                            }
                            else
                            {
                                sqlFilter = _parentKeyFld + " = '" + (_parentRecordKeyID ?? "").Replace("'", "''") + "' AND IsDeleted = 'No'";
                            }
                            rawAutoNum = NextAutoNumber(sqlFilter, "", -1);
                        }
                        else
                        {
                            rawAutoNum = dRow[this._autoNumField].ToString();
                        }
                    }

                    copiedCount = gBase.CopyRecord(ref dRow, ref _newTbl, 
                        this._copyField, this._autoNumField, this._autoNumIsItem, rawAutoNum, 0);

                    // -9 from gBase.CopyRecord ends the method without a summary log; the finally
                    // block still clears _newTbl.
                    if (copiedCount == -9)
                    {
                        return;
                    }
                    else if (copiedCount > 0)
                    {
                        int iLastRec = this._newTbl.Rows.Count - 1;
                        for (i = 0; i <= iLastRec; i++)
                        {
                            DataRow newRow = this._newTbl.Rows[i];
                            // Each copy passes through BeforeSavingCopiedRecord with the source
                            // row and a label such as "2 of 3". The row is read again from _newTbl
                            // afterwards because the call takes it by ref.
                            BeforeSavingCopiedRecord(ref newRow, ref dRow, 
                                selectedKey, (i + 1) + " of " + copiedCount);

                            newRow = this._newTbl.Rows[i];
                            objCopied = SaveDataRow(ref newRow, true, false, true);
                            if (objCopied > 0)
                            {
                                if (_cNav != null)
                                {
                                    newRow = this._newTbl.Rows[i];
                                    // A navigator that rejects the new row sets errorOccurred,
                                    // which replaces the summary log with a message box at the
                                    // end.
                                    if (!this._cNav.UpdateNavigatorWithChange(ref newRow, 
                                        true, false))
                                    {
                                        errorOccurred = true;
                                    }
                                }

                                if (this._isChildTable)
                                {
                                    // A child table reloads its sheets with the current parent's
                                    // rows, or with an empty filter for a sheet that is not a
                                    // child worksheet. Once the filter is cleared for _sheet, it
                                    // stays empty for _altSheet as well.
                                    sqlFilter = this._parentKeyFld + " = '" + (this._parentRecordKeyID ?? "").Replace("'", "''") + "'";
                                    if ((this._sheet != null) && !this._sheet._isChildWorksheet)
                                    {
                                        sqlFilter = "";
                                    }
                                    if (this._sheet != null)
                                    {
                                        this._sheet.LoadDataByParent(sqlFilter);
                                    }

                                    if ((_altSheet != null) && !_altSheet._isChildWorksheet)
                                    {
                                        sqlFilter = "";
                                    }
                                    if (_altSheet != null)
                                    {
                                        _altSheet.LoadDataByParent(sqlFilter);
                                    }
                                }
                                // Only the first saved copy sets copiedKey and copiedDesc, while
                                // every saved copy's key goes into copiedRecords for links and
                                // children.
                                if (copiedKey.Length == 0)
                                {
                                    copiedKey = this._newTbl.Rows[i][this._keyFld].ToString();
                                    copiedDesc = this._newTbl.Rows[i][this._navigatorFld].ToString();
                                }
                                copiedRecords.Add(this._newTbl.Rows[i][this._keyFld].ToString());
                            }
                        }

                        // copy links
                        if (this._crossLinkFld.Length > 0)
                        {
                            // Cross links are copied from the source to every saved copy when the
                            // table has a cross-link field.
                            if (copiedRecords != null)
                            {
                                if (copiedRecords.Count > 0)
                                    objCopied = gBase.CopyLinksByTable(selectedKey, copiedRecords, this._tableName, this._crossLinkFld);
                            }
                        }

                        if ((this._isParentTable && (copiedRecords.Count > 0)))
                        {
                            bool copyChildren = true;
                            if (prompToCopyChildRecords)
                            {
                                // The user may decline; without a prompt, child rows are always
                                // copied.
                                copyChildren = (MessageBox.Show("Do you want to copy the Items associated to this record?", "Copy Child Records?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                            }
                            if (copyChildren)
                            {
                                foreach (var child in _childTbls)
                                {
                                    gWait.ShowProgressBar("Copying " + child + " records...");
                                    objCopied = gBase.ChildCopyRecords(child, selectedKey, copiedRecords);
                                    // Child tables that return -1 add nothing.
                                    // RecalculateRecord(true) runs only when at least one child
                                    // row was copied.
                                    if (objCopied > -1) copiedChildren += objCopied;
                                }

                                gWait.ShowProgressBar("");
                                if (copiedChildren > 0)
                                {
                                    RecalculateRecord(true);
                                }
                            }
                        }

                        // These are set even when no copy was saved, in which case both become
                        // empty.
                        this._lastRecordKey = copiedKey;
                        this._lastRecordID = copiedDesc;
                        this._reloadGrid = true;
                    }
                }

                if (!errorOccurred)
                {
                    // The summary reports copiedCount, the number of rows gBase.CopyRecord
                    // produced rather than the number saved, and lists the child tables with "|"
                    // shown as ", ".
                    gLogs.WriteErrorLog(Strings.FormatNumber(copiedCount, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " record(s) copied from " + dRow[this._navigatorFld].ToString() + "; " + Strings.FormatNumber(copiedChildren, 0, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + " child records copied (child tables = " + this._childTables.Replace("|", ", ") + ")");
                }
                else
                {
                    MessageBox.Show("Unable to find this record in the database; has another user made changes to this record?.", "Record Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
                return;
            }
            finally
            {
                if (this._newTbl != null) this._newTbl.Rows.Clear();
                dRow = null;
            }

        }

        /// <summary>
        /// Copies every row of this child table under originalParentKeyID to each key in
        /// newParentKeyList. Returns how many rows were saved, 0 when either input is empty, or -1
        /// on an exception. Example: 3 child rows and 2 new parent keys give up to 6 saved rows.
        /// </summary>
        internal int ChildCopyRecords(string originalParentKeyID, ArrayList newParentKeyList)
        {
            int copiedRecords = 0;
            int i = 0;

            try
            {
                if ((originalParentKeyID.Length > 0) & (newParentKeyList.Count > 0))
                {
                    string parFilter = this._parentKeyFld + " = '" + originalParentKeyID.Replace("'", "''") + "'";
                    DataTable dTbl = ReadTableData(false, 0, parFilter);
                    if (dTbl != null)
                    {
                        int totRows = newParentKeyList.Count;
                        int lastParentKey = checked(newParentKeyList.Count - 1);
                        i = 0;
                        for (; i <= lastParentKey; i = checked(i + 1))
                        {
                            string newParentKeyID = newParentKeyList[i].ToString();
                            // Empty keys in the list are skipped.
                            if (newParentKeyID.Length > 0)
                            {
                                // The same DataRow objects are edited in place for each new
                                // parent: each one gets a fresh KeyID and the new parent key and
                                // is saved as a new record.
                                foreach (DataRow tblRow in dTbl.Rows)
                                {
                                    DataRow dRow = tblRow;
                                    dRow.BeginEdit();

                                    DataRow badData = null;
                                    // BeforeSavingCopiedRecord gets no source row here, the row's
                                    // current key, and a label that counts parents, such as "1 of
                                    // 2".
                                    BeforeSavingCopiedRecord(ref dRow, ref badData, 
                                                    dRow[mData.FLD_KEYID].ToString(), (i + 1).ToString() + " of " + totRows.ToString());

                                    dRow[mData.FLD_KEYID] = mData.CreateUniqueID();
                                    dRow[this._parentKeyFld] = newParentKeyID;
                                    dRow.EndEdit();
                                    if (SaveDataRow(ref dRow, true, false) > 0)
                                        copiedRecords = checked(copiedRecords + 1);
                                }
                            }
                        }
                        dTbl = null;
                    }
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                copiedRecords = -1;
                ProjectData.ClearProjectError();
            }

            return copiedRecords;
        }
        #endregion

        #region "Delete Records"
        /// <summary>
        /// Marks, unmarks or permanently removes one record, found by key or navigator value, after
        /// an optional Yes/No prompt, and returns true when a row was changed. A hard delete
        /// applies when purgeRecord is set or the record is already marked; an undelete never hard
        /// deletes.
        /// </summary>
        internal bool DeleteRecord(ref string selectedKey, bool promptUser, bool purgeRecord = false, bool unDeleteRecord = false, string navigatorValue = "", bool doRefresh = true)
        {
            bool didDelete = false;
            DataRow dRow = null;
            string deletedValue = "Yes";
            bool isAlreadyDeleted = false;
            int rowAffected = 0;

            try
            {
                if (selectedKey.Length > 0 | (navigatorValue.Length > 0))
                {
                    dRow = this.ReadDataRow(selectedKey, navigatorValue, "");
                    if (dRow != null)
                    {
                        // The IsDeleted flag holds "Yes" or "No" text, and deletedValue is what
                        // the soft path writes.
                        isAlreadyDeleted = (Operators.CompareString(dRow[mData.FLD_DELETE].ToString(), "Yes", false) == 0);

                        if (unDeleteRecord)
                        {
                            deletedValue = "No";
                        }

                        string delMsg = "Do you want to DELETE the selected record(s)?";
                        if (unDeleteRecord)
                        {
                            delMsg = "Do you want to UNDELETE the selected record(s)?";
                        }
                        // The already-marked text overrides the plain delete text, and the purge
                        // text applies only to an unmarked record.
                        if (isAlreadyDeleted && !unDeleteRecord)
                        {
                            delMsg = "This selection is already marked for deletion... do you want to PERMANENTLY delete it?";
                        }
                        if (purgeRecord && !unDeleteRecord && !isAlreadyDeleted)
                        {
                            delMsg = "Do you want to PERMANENTLY DELETE the selected record(s)?";
                        }

                        // With promptUser false no dialog appears and the action proceeds; any
                        // answer other than No counts as consent.
                        if (!promptUser || (MessageBox.Show(delMsg, "Ready?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No))
                        {
                            if ((isAlreadyDeleted | purgeRecord) && !unDeleteRecord)
                            {
                                string sqlKey = selectedKey.Replace("'", "''");
                                // The hard delete matches on KeyID using selectedKey, with quotes
                                // doubled.
                                string deleteSql = "DELETE FROM " + this._tableName + " WHERE " + mData.FLD_KEYID + " = '" + sqlKey + "'";

                                rowAffected = gData.ExecuteUpdateQuery(this._connString, deleteSql);

                                // File cleanup and link removal follow only a delete that removed
                                // rows, and only when a storage field is configured.
                                if ((rowAffected > 0) && (this._storageField.Length > 0))
                                {
                                    if (StorageFolderVerify(false))
                                    {
                                        // Only this record's storage folder is emptied. Links are
                                        // only removed when a storage field is configured.
                                        var directoryPath = System.IO.Path.Combine(_storageFolder, _tableName) + @"\" + selectedKey + @"\";
                                        // The folder path is
                                        // _storageFolder\_tableName\selectedKey\, and its contents
                                        // are emptied only if it exists.
                                        if (Directory.Exists(directoryPath))
                                            gFiles.DeleteDirectoryContents(directoryPath);
                                    }

                                    if (this._crossLinkFld.Length > 0)
                                    {
                                        // Links are removed wherever this record appears on either
                                        // side within this table.
                                        deleteSql = "DELETE FROM " + gBase._tblSysLinks + " WHERE Parent_Table = '" + this._tableName + "' AND ( Record1_KeyID = '" + sqlKey + "' OR Record2_KeyID = '" + sqlKey + "' ) ";
                                        rowAffected = gData.ExecuteUpdateQuery(this._connString, deleteSql);
                                    }
                                }
                            }
                            else if (Operators.CompareString(dRow[mData.FLD_DELETE].ToString(), deletedValue, false) != 0)
                            {
                                // The soft path saves only when the flag differs, so undeleting an
                                // unmarked record returns false.
                                dRow.BeginEdit();
                                dRow[mData.FLD_DELETE] = deletedValue;
                                dRow.EndEdit();

                                // The save runs validation and refreshes sheets and the navigator
                                // like any edit. A return of 1 counts as a row affected, while -1,
                                // -2 or -9 count as failure.
                                rowAffected = SaveDataRow(ref dRow, false, false, true);
                            }

                            if (rowAffected > 0)
                            {
                                if (this._isParentTable)
                                {
                                    // Child rows follow with the same flag. They are deleted
                                    // outright only when purgeRecord was passed, so a parent
                                    // purged because it was already marked sets its children to
                                    // "Yes" instead.
                                    ChildDeleteUndeleteRecords(selectedKey, deletedValue, purgeRecord);
                                }

                                if (this._frmIsOpen)
                                {
                                    // When the form is open the navigator is updated in place; if
                                    // that fails, the navigator reloads with the user filter and
                                    // the default sort.
                                    if (!_cNav.UpdateNavigatorWithChange(ref dRow, false, true))
                                    {
                                        LoadNavigator(
                                            reloadGrid: true,
                                            selectFirst: true,
                                            sortColumn: 0,
                                            addedFilter: _userFilter, 
                                            defSort: _defSort);
                                    }
                                    else
                                    {
                                        SetPageMode(false);
                                    }
                                }

                                didDelete = true;
                            }
                        }
                        else
                        {
                            // selectedKey becomes "CANCEL" so the caller can tell a declined
                            // prompt from a failure.
                            selectedKey = "CANCEL";
                        }
                    }
                    else
                    {
                        // A record that cannot be read is reported only when prompting.
                        if (promptUser)
                        {
                            MessageBox.Show("Unable to find this record in the database; has another user made changes to this record or removed it?.", 
                                        "Record Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }
            finally
            {
                dRow = null;
            }
            return didDelete;
        }

        /// <summary>
        /// Builds one statement per child table, each matched on this parent key, and runs them
        /// together: DELETE when purging, otherwise an UPDATE that sets IsDeleted and the system
        /// fields.
        /// </summary>
        void ChildDeleteUndeleteRecords(string parentKeyID, string setIsDeletedValue, bool purgeChildRecords)
        {
            try
            {
                // Nothing happens unless this is a parent table with child tables.
                if ((this._isParentTable && (this._childTables != null)) &&
                    this._childTbls.Count() > 0)
                {
                    string system_FieldUpdateQry = mData.SystemFieldUpdateQry();
                    string parentFilter = this._parentKeyFld + " = '" + (parentKeyID ?? "").Replace("'", "''") + "'";

                    string[] _UpdateQueryArray = null;
                    _UpdateQueryArray = new string[checked(this._childTbls.Count() - 1 + 1)];
                    int i = 0;
                    int lastChild = checked(this._childTbls.Count() - 1);
                    i = 0;
                    for (; i <= lastChild; i = checked(i + 1))
                    {
                        string childTbl = "";
                        // AdditionalFilter gets the shared parent filter and an empty name on each
                        // pass, and any change it makes to the filter carries over to later child
                        // tables. An empty name afterwards falls back to the configured child
                        // table.
                        AdditionalFilter(ref parentFilter, ref childTbl);
                        if (childTbl.Length == 0)
                        {
                            childTbl = _childTbls[i];
                        }

                        if (purgeChildRecords)
                        {
                            _UpdateQueryArray[i] = "DELETE FROM " + childTbl + " WHERE " + parentFilter;
                        }
                        else
                        {
                            _UpdateQueryArray[i] =
                                "UPDATE " + childTbl + " SET " + system_FieldUpdateQry
                                + ", IsDeleted = '" + setIsDeletedValue + "' WHERE " + parentFilter;
                        }
                    }
                    // All statements go to ExecuteUpdateQueryArray in one call.
                    i = gData.ExecuteUpdateQueryArray(this._connString, ref _UpdateQueryArray);
                    _UpdateQueryArray = null;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex);
                ProjectData.ClearProjectError();
            }

        }
        #endregion

    }
}
