using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// The form and navigator half of objTbl: the page (fPage with ctrlNav and ctrlFlds), the modal
    /// add/edit dialog and the modeless viewer (fEdit), and the handlers objTbl.cs wires to them.
    /// The field-control action codes handed to RunToolsOption are those of gData (100 changed,
    /// 200 value picked, 300 list refresh, 400 add/edit item, 500 browse, 600 field or option
    /// button, 800 colour, 900 list double-click, 910 checked state changed).
    /// </summary>
    internal partial class objTbl
    {
        // The row being edited in the fEdit dialog (null when no dialog is open), the parent it
        // belongs to, and the last record saved from it.
        private DataRow _editRow;
        private string _editParentKeyID = "";
        private string _editParentName = "";
        private string _editSavedKey = "";
        private string _editSavedName = "";
        // The new record being entered on the page (null while editing an existing one).
        private DataRow _pageNewRow;

        #region ========================                       Page: form and navigator                     ========================

        /// <summary>
        /// Creates the page's field control in formPanel, or on the first tab of the page when the
        /// parent record is displayed on a tab, and builds its fields from the design.
        /// </summary>
        internal bool BuildForm(ref Panel formPanel, ref ctrlFlds cFlds, bool displayParentOnTab)
        {
            bool bTmp = false;
            try
            {
                _isEditor = gBase.UserIsEditor(_tableName);
                cFlds = new ctrlFlds();
                if (displayParentOnTab && _isParentTable)
                {
                    fPage pg = _fPage;
                    if (!pg.LoadParentControlOnTab(ref cFlds, _tableName, _formTitle))
                    {
                        return false;
                    }
                }
                else
                {
                    formPanel.Controls.Add(cFlds);
                    cFlds.Top = 2;
                    cFlds.Left = 2;
                    cFlds.Width = formPanel.Width - 10;
                    cFlds.Height = formPanel.Height - 10;
                    cFlds.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                }

                ReadNavListColors(ref _colorFld, ref _clrValues, ref _clrLabels, ref _clrsDisabled);
                cFlds.RequiredBackColor = gPrefs.PrefRequiredFieldBackColor;
                cFlds.RequiredFieldsBold = gPrefs.PrefRequiredFieldsBold;
                cFlds.CustomColoredFields = _coloredFields;
                cFlds.CustomFieldColor = _customFieldColor;
                cFlds.IsEditor = _isEditor;
                if (_defaultColumnWidth2 == 0 & _column2Field.Length > 0)
                {
                    _defaultColumnWidth2 = _defaultColumnWidth;
                }
                cFlds.EnterToTabDown = _allowEnterToTabDown;

                if (cFlds.InitializeFieldControl(_fldNames, _fldLabels, _fldTypes, _fldLengths, _fldFormats, _fldRequired, _fldVisible, _fldControls, _fldButtons, _fldWidths, _fldGroups, _fldSections, _optionBtns, _defaultColumnWidth, _defaultColumnWidth2, _column2Field))
                {
                    cFlds.PageModeCurrent = "none";
                    cFlds.Visible = true;
                    BeforeFormShow(ref cFlds);
                    bTmp = true;
                }
                else
                {
                    MessageBox.Show("Unable To create this form; unknown Error.", "Error Loading Form", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                bTmp = false;
            }
            return bTmp;
        }

        /// <summary>
        /// Reads the navigator table again when reloadGrid is set (or when it was never read) and
        /// shows it in the page's navigator. addedFilter narrows the read, on top of the filter the
        /// page was opened with; selectLastRecord selects the record last shown (_lastRecordKey),
        /// otherwise the navigator keeps its own selection (its current item, or the first one).
        /// Without an open page only the table is read, so duplicate checks see the new rows.
        /// </summary>
        internal void LoadNavigator(bool reloadGrid, bool selectFirst, int sortColumn, string addedFilter = "", string defSort = "", bool selectLastRecord = false, bool showMessage = true)
        {
            try
            {
                if (reloadGrid || _navTbl == null)
                {
                    string filter = addedFilter;
                    if (_loadedFilter.Length > 0 && !filter.Contains(_loadedFilter))
                    {
                        filter = filter.Length > 0 ? _loadedFilter + " AND " + filter : _loadedFilter;
                    }
                    gWait.ShowProgressBar("Reading " + _formTitle + " data...");
                    DataTable dt = ReadTableData(true, 0, filter, defSort, true, showMessage);
                    if (dt != null)
                    {
                        _navTbl = dt;
                        UpdateNavTableMemoFields();
                    }
                }

                if (!_frmIsOpen || _cNav == null || _cNav.IsDisposed)
                {
                    return;
                }

                _cNav._displayFld = _navigatorFld;
                ReadNavListColors(ref _colorFld, ref _clrValues, ref _clrLabels, ref _clrsDisabled);
                if (_clrsDisabled)
                {
                    _cNav.SetColorParameters("", "", "", _tableName);
                }
                else
                {
                    _cNav.SetColorParameters(_colorFld, _clrValues, _clrLabels, _tableName);
                }

                string selectKey = "";
                if (selectLastRecord)
                {
                    selectKey = _lastRecordKey;
                }
                _navSearchFilter = "";
                _cNav.LoadDataIntoList(ref _navTbl, selectKey, "", _userFilter);
                if (_fPage != null)
                {
                    _fPage.CurrentNavigatorFilter = _cNav.CurrentFilterText();
                }
                if (!_cNav.HasData)
                {
                    SetPageMode(false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessage);
            }
            finally
            {
                gWait.ShowProgressBar("");
            }
        }

        /// <summary>
        /// Shows the record on the page's form (an empty key clears the form) and puts the page in
        /// view mode. editType ("new", "edit" or "") goes to the editor information line.
        /// </summary>
        private void ShowRecordOnPage(string recordKeyID, string editType = "")
        {
            DataRow dRow = null;
            try
            {
                if (_cFlds == null)
                {
                    return;
                }
                if (recordKeyID.Length > 0)
                {
                    dRow = ReadDataRow(recordKeyID, "", "", false);
                }
                _pageNewRow = null;
                _origRow = dRow;
                ctrlFlds fldCtrl = _cFlds;
                ShowRowOnForm(ref fldCtrl, ref dRow);
                SetPageMode(false);

                if (dRow != null)
                {
                    _lastRecordKey = dRow[_keyFld].ToString();
                    _lastRecordID = dRow[_navigatorFld].ToString();
                }
                if (_fPage != null)
                {
                    _fPage.CurrentRecordKey = dRow != null ? _lastRecordKey : "";
                    _fPage.ShowEditInfo(FormatEditorInfo(ref dRow, editType));
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Edit mode opens the form's fields (add mode for a new record), locks the navigator and
        /// swaps the page's buttons; view mode does the reverse.
        /// </summary>
        internal void SetPageMode(bool isEditMode, bool isNewRecord = false)
        {
            try
            {
                string pageMode = "none";
                if (isEditMode)
                {
                    pageMode = isNewRecord ? "add" : "edit";
                }
                if (_cFlds != null)
                {
                    ctrlFlds fldCtrl = _cFlds;
                    gBase.SetPageMode(ref fldCtrl, pageMode, _isEditor, _fldNames, _fldTypes, _fldFormats, _fldControls, _fldVisible, _fldRequired, _fldButtons, _tableName, _connString);
                }
                bool hasData = _cNav != null && _cNav.HasData;
                if (_fPage != null && !_fPage.IsDisposed)
                {
                    _fPage.SetPageMode(isEditMode, hasData);
                }
                if (_cNav != null && !_cNav.IsDisposed)
                {
                    _cNav.SetPageMode(!isEditMode);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Starts a new record on the page: a row with the default values, shown in add mode.
        /// </summary>
        private void NewRecordOnPage()
        {
            DataRow dRow = CreateNewRecord(true);
            if (dRow == null || _cFlds == null)
            {
                return;
            }
            UpdateNewDataRow(ref dRow);
            DataRowIsBeingEdited(ref dRow, true, false, "", "");
            _origRow = null;
            _pageNewRow = dRow;
            ctrlFlds fldCtrl = _cFlds;
            ShowRowOnForm(ref fldCtrl, ref dRow);
            if (_fPage != null)
            {
                _fPage.ShowEditInfo("New Record");
            }
            SetPageMode(true, true);
        }

        /// <summary>
        /// Reads the form and saves it: a new record (isNewRecord, or one started with New on the
        /// page) or the record on the form. Validation messages show when promptUser is set.
        /// After the save the navigator is updated and the record shown again; with addNewRecord
        /// the page goes on to a new record. Returns true when the record was saved or had no
        /// changes.
        /// </summary>
        internal bool SaveFormChanges(bool isNewRecord, bool addNewRecord, bool promptUser)
        {
            bool saved = false;
            try
            {
                if (_cFlds == null)
                {
                    return false;
                }

                // A dialog is open: the form is the dialog's, so its row is saved in place.
                if (_editRow != null)
                {
                    return SaveEditDialog(isNewRecord);
                }

                isNewRecord = isNewRecord || _pageNewRow != null;
                DataRow dRow;
                if (isNewRecord)
                {
                    dRow = _pageNewRow ?? CreateNewRecord(true);
                }
                else
                {
                    string key = _cFlds.GetFieldValue(_keyFld);
                    if (key.Length == 0)
                    {
                        key = _lastRecordKey;
                    }
                    dRow = ReadDataRow(key, "", "", promptUser);
                    if (dRow == null)
                    {
                        return false;
                    }
                    if (_origRow == null || _origRow[_keyFld].ToString() != key)
                    {
                        _origRow = CopyOfRow(dRow);
                    }
                }

                ctrlFlds fldCtrl = _cFlds;
                if (!ReadRowFromForm(ref fldCtrl, ref dRow))
                {
                    return false;
                }
                // A record marked or unmarked for deletion leaves the navigator's current view.
                bool deletedChanged = DeletedStateChanged(isNewRecord, dRow);

                int result = SaveDataRow(ref dRow, isNewRecord, promptUser);
                if (result > 0 || (result == 0 && !isNewRecord))
                {
                    saved = true;
                    _pageNewRow = null;
                    string key = dRow[_keyFld].ToString();
                    if (result > 0 && _frmIsOpen && _cNav != null)
                    {
                        if (!_cNav.UpdateNavigatorWithChange(ref dRow, isNewRecord, deletedChanged))
                        {
                            LoadNavigator(true, true, 0, "", _defSort);
                        }
                    }
                    if (_frmIsOpen && _cNav != null && !deletedChanged)
                    {
                        _cNav.SelectNavigatorItem(key);
                    }
                    else if (_frmIsOpen && _cNav != null)
                    {
                        key = _cNav.CurrentRecordKey();
                    }
                    if (addNewRecord)
                    {
                        NewRecordOnPage();
                    }
                    else
                    {
                        ShowRecordOnPage(key, result > 0 ? (isNewRecord ? "new" : "edit") : "");
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, promptUser);
                saved = false;
            }
            return saved;
        }

        /// <summary>
        /// The editor information line: who edited the record last and when, after a note of what
        /// was just done ("new" or "edit").
        /// </summary>
        internal string FormatEditorInfo(ref DataRow dRow, string editType)
        {
            string info = "";
            try
            {
                if (dRow == null)
                {
                    return "";
                }
                if (editType == "new")
                {
                    info = "New record saved.  ";
                }
                else if (editType == "edit")
                {
                    info = "Record saved.  ";
                }

                string editor = "";
                if (dRow.Table.Columns.Contains(mData.FLD_EDITOR))
                {
                    editor = dRow[mData.FLD_EDITOR].ToString();
                    if (editor.Length > 0)
                    {
                        string userName = gBase.UserValueByKeyOrName(editor, "", false, true);
                        if (userName.Length > 0)
                        {
                            editor = userName;
                        }
                    }
                }
                string editDate = "";
                if (dRow.Table.Columns.Contains(mData.FLD_EDITDATE))
                {
                    editDate = dRow[mData.FLD_EDITDATE].ToString();
                    // The edit date is kept as a UTC OLE automation number.
                    if (editDate.Length > 0 && Versioned.IsNumeric(editDate))
                    {
                        editDate = DateTime.SpecifyKind(DateTime.FromOADate(Conversions.ToDouble(editDate)), DateTimeKind.Utc).ToLocalTime().ToString("g");
                    }
                }
                if (editor.Length > 0 || editDate.Length > 0)
                {
                    info += "Last edited";
                    if (editor.Length > 0)
                    {
                        info += " by " + editor;
                    }
                    if (editDate.Length > 0)
                    {
                        info += " on " + editDate;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
            return info.Trim();
        }

        /// <summary>
        /// Reads this table's custom field colour and the fields it applies to (set with
        /// "Custom Field Color").
        /// </summary>
        internal void ReadFieldColors()
        {
            _customFieldColor = gPrefs.UserPrefRead(_tableName, "CustomFieldColor", false);
            _coloredFields = gPrefs.UserPrefRead(_tableName, "CustomColoredFields", false);
        }

        /// <summary>
        /// The design type of a field, or "" when the table has no such field.
        /// </summary>
        internal string TypeByFieldName(string fieldName)
        {
            string[] flds = _fldNames.Split('|');
            string[] typs = _fldTypes.Split('|');
            for (int i = 0; i <= flds.GetUpperBound(0) && i <= typs.GetUpperBound(0); i++)
            {
                if (flds[i] == fieldName)
                {
                    return typs[i];
                }
            }
            return "";
        }

        /// <summary>
        /// Fills the type-ahead list of a text field with the values the field holds in active
        /// records. Fields that are not type-ahead fields are left alone.
        /// </summary>
        internal void TypeAheadFillList(string fieldName)
        {
            try
            {
                if (!_hasTypeAheads || _TAData == null)
                {
                    return;
                }
                for (int i = 0; i <= _TAData.GetUpperBound(0); i++)
                {
                    if (_TAData[i].fieldName == fieldName)
                    {
                        ArrayList items = ReadFieldList(fieldName, mData.FILTER_ACTIVE);
                        items.Sort();
                        _TAData[i].listItems = items;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        /// <summary>
        /// Searches every text column of the table for the text the user enters (not case
        /// sensitive). The matches go to the worksheet (showInWorksheet) or to the navigator as
        /// "Search Results".
        /// </summary>
        internal void TextSearchStart(bool showInWorksheet)
        {
            try
            {
                string searchText = Interaction.InputBox("Enter the text to search for in " + _formTitle + ":", "Text Search", "", -1, -1).Trim();
                if (searchText.Length == 0)
                {
                    return;
                }

                gWait.ShowProgressBar("Searching " + _formTitle + "...");
                DataTable allRows = ReadTableData(false, 0, "", "", true, true);
                if (allRows == null)
                {
                    return;
                }
                DataTable found = allRows.Clone();
                foreach (DataRow dr in allRows.Rows)
                {
                    foreach (DataColumn col in allRows.Columns)
                    {
                        if (col.DataType == typeof(string) && dr[col].ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            found.ImportRow(dr);
                            break;
                        }
                    }
                }
                gWait.ShowProgressBar("");

                if (showInWorksheet)
                {
                    ctrlSheet sheet = _sheet ?? _altSheet;
                    if (sheet != null)
                    {
                        sheet.LoadDataTable(ref found, false, searchText);
                    }
                }
                else if (_cNav != null && _frmIsOpen)
                {
                    _navSearchFilter = searchText;
                    _cNav.LoadDataIntoList(ref found, "", searchText, _userFilter);
                }

                if (found.Rows.Count == 0)
                {
                    MessageBox.Show("No records contain '" + searchText + "'.", "Text Search", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                gWait.ShowProgressBar("");
            }
        }

        private static DataRow CopyOfRow(DataRow dRow)
        {
            DataTable tbl = dRow.Table.Clone();
            tbl.ImportRow(dRow);
            return tbl.Rows[0];
        }

        private string CurrentFormKeyID()
        {
            return _cFlds != null ? _cFlds.GetFieldValue(_keyFld) : "";
        }

        #endregion

        #region ========================                       Dialogs: add/edit, view, batch edit           ========================

        /// <summary>
        /// Opens the record in the modal fEdit dialog: a new record (isNewRecord), the record
        /// selectedKey, a copy of it (isCopyRecord) or its deletion (isDeletedRecord). For a child
        /// table the new record goes under parentKeyID/parentName, or under the current parent.
        /// showPartialForm marks a form the object narrowed in ChangeUIFormat (its design is read
        /// again afterwards); without allowEdit the record is only shown. On save selectedKey holds
        /// the saved record's key and its navigator value is returned; "" when cancelled.
        /// </summary>
        internal string AddEditRecord(ref string selectedKey, bool isNewRecord, bool isCopyRecord = false, bool isDeletedRecord = false, string parentKeyID = "", string parentName = "", bool showPartialForm = false, bool allowEdit = true)
        {
            string retVal = "";
            ctrlFlds pageFlds = _cFlds;
            ctrlFlds dlgFlds = null;
            bool formSwapped = false;
            bool dialogOK = false;
            try
            {
                if (!IsInitialized())
                {
                    return "";
                }
                _reloadGrid = false;

                if (isCopyRecord)
                {
                    CopyRecord(selectedKey, true);
                    if (_reloadGrid)
                    {
                        selectedKey = _lastRecordKey;
                        retVal = _lastRecordID;
                    }
                    return retVal;
                }
                if (isDeletedRecord)
                {
                    return Conversions.ToString(DeleteRecord(ref selectedKey, true));
                }

                if (_isChildTable)
                {
                    if (parentKeyID.Length == 0)
                    {
                        parentKeyID = _parentRecordKeyID;
                    }
                    else
                    {
                        _parentRecordKeyID = parentKeyID;
                    }
                    if (parentName.Length == 0 && parentKeyID.Length > 0)
                    {
                        parentName = gBase.ReadFieldValueByKey(_parentTable, _parentNavFld, parentKeyID);
                    }
                }

                DataRow dRow = NewOrExistingRow(isNewRecord, selectedKey, parentKeyID, parentName);
                if (dRow == null)
                {
                    return "";
                }
                bool isDeleted = !isNewRecord && dRow[_deleteFld].ToString() == "Yes";

                _IsShowingPartialForm = showPartialForm;
                ChangeUIFormat(ref dRow, isNewRecord);
                DataRowIsBeingEdited(ref dRow, isNewRecord, isDeleted, parentKeyID, parentName);

                fEdit dlg = OpenEditDialog(ref dlgFlds, ref formSwapped);
                if (dlg == null)
                {
                    return "";
                }

                _editRow = dRow;
                _editParentKeyID = parentKeyID;
                _editParentName = parentName;
                _editSavedKey = "";
                _editSavedName = "";
                ShowEditRowOnDialog(ref dlgFlds, isNewRecord, allowEdit);
                dlg.ShowEditInfo(isNewRecord ? "New Record" : FormatEditorInfo(ref dRow, ""));

                dialogOK = dlg.AddEditRecord(dRow[_keyFld].ToString(), _formTitle, _tableName, isNewRecord, false, _altSectionKey, allowEdit, true);
                if (_editSavedKey.Length > 0)
                {
                    selectedKey = _editSavedKey;
                    retVal = _editSavedName;
                    _reloadGrid = true;
                }
                if (!dialogOK)
                {
                    retVal = "";
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                retVal = "";
            }
            finally
            {
                _editRow = null;
                CloseEditDialog(pageFlds, dlgFlds, formSwapped);
                if (_IsShowingPartialForm)
                {
                    InitializeDesign();
                    _IsShowingPartialForm = false;
                }
            }

            // Show the saved record on the open page.
            if (_reloadGrid && _frmIsOpen && _cNav != null && _editSavedKey.Length > 0)
            {
                _cNav.SelectNavigatorItem(_editSavedKey);
                ShowRecordOnPage(_editSavedKey);
            }
            return retVal;
        }

        /// <summary>
        /// A new row with the default values (under the parent, for a child table), or the stored
        /// record with an unchanged copy kept in _origRow for the change check of SaveDataRow.
        /// </summary>
        private DataRow NewOrExistingRow(bool isNewRecord, string recordKeyID, string parentKeyID, string parentName)
        {
            DataRow dRow;
            if (isNewRecord)
            {
                dRow = CreateNewRecord(true);
                if (dRow == null)
                {
                    return null;
                }
                if (_isChildTable && parentKeyID.Length > 0)
                {
                    dRow[_parentKeyFld] = parentKeyID;
                    if (_parentNavFld.Length > 0 && dRow.Table.Columns.Contains(_parentNavFld))
                    {
                        dRow[_parentNavFld] = parentName;
                    }
                }
                UpdateNewDataRow(ref dRow);
                _origRow = null;
            }
            else
            {
                dRow = ReadDataRow(recordKeyID, "", "", true);
                if (dRow == null)
                {
                    MessageBox.Show("Unable to find this record in the database; has another user made changes to this record or removed it?.", "Record Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
                _origRow = CopyOfRow(dRow);
            }
            return dRow;
        }

        private void ShowEditRowOnDialog(ref ctrlFlds dlgFlds, bool isNewRecord, bool allowEdit)
        {
            DataRow dRow = _editRow;
            gBase.ShowDataRowOnFldCtrl(ref dlgFlds, ref dRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _tableName, _connString, _imageDirectory);
            FieldControlDataLoaded(ref dlgFlds);
            if (!isNewRecord)
            {
                ShowLinks(dRow[_keyFld].ToString());
            }
            string pageMode = allowEdit ? (isNewRecord ? "add" : "edit") : "none";
            gBase.SetPageMode(ref dlgFlds, pageMode, _isEditor && allowEdit, _fldNames, _fldTypes, _fldFormats, _fldControls, _fldVisible, _fldRequired, _fldButtons, _tableName, _connString);
        }

        /// <summary>True when the form changed the stored record's deleted mark.</summary>
        private bool DeletedStateChanged(bool isNewRecord, DataRow dRow)
        {
            return !isNewRecord && _origRow != null && _origRow.Table.Columns.Contains(_deleteFld)
                && _origRow[_deleteFld].ToString() != dRow[_deleteFld].ToString();
        }

        /// <summary>
        /// Reads the dialog's form into the edited row and saves it, with the validation messages.
        /// A new record counts as saved only when it was written; an edit also when unchanged.
        /// </summary>
        private bool SaveEditDialog(bool isNewRecord)
        {
            bool rowIsOK = false;
            if (_isValidatingDataEntry || _editRow == null || _cFlds == null)
            {
                return false;
            }
            _isValidatingDataEntry = true;
            try
            {
                DataRow dRow = _editRow;
                ctrlFlds fldCtrl = _cFlds;
                if (ReadRowFromForm(ref fldCtrl, ref dRow))
                {
                    bool deletedChanged = DeletedStateChanged(isNewRecord, dRow);
                    int result = SaveDataRow(ref dRow, isNewRecord, true);
                    _editRow = dRow;
                    rowIsOK = result > 0 || (result == 0 && !isNewRecord);
                    if (result > 0)
                    {
                        _editSavedKey = dRow[_keyFld].ToString();
                        _editSavedName = dRow[_navigatorFld].ToString();
                        _reloadGrid = true;
                        if (_frmIsOpen && _cNav != null)
                        {
                            if (!_cNav.UpdateNavigatorWithChange(ref dRow, isNewRecord, deletedChanged))
                            {
                                LoadNavigator(true, true, 0, "", _defSort);
                            }
                        }
                    }
                    else if (result == 0 && !isNewRecord)
                    {
                        _editSavedKey = dRow[_keyFld].ToString();
                        _editSavedName = dRow[_navigatorFld].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                rowIsOK = false;
            }
            finally
            {
                _isValidatingDataEntry = false;
            }
            return rowIsOK;
        }

        /// <summary>
        /// The add/edit dialog with this table's form built in it, or null. While the dialog is
        /// open its fields are the object's form (formSwapped), so the handlers and the objects'
        /// own code (RunToolsOption, FillLists ...) work on them.
        /// </summary>
        private fEdit OpenEditDialog(ref ctrlFlds dlgFlds, ref bool formSwapped)
        {
            if (_fEdit == null || _fEdit.IsDisposed)
            {
                _fEdit = new fEdit();
            }
            fEdit dlg = _fEdit;
            if (!BuildFormTemp(ref dlg, ref dlgFlds))
            {
                return null;
            }
            SizeDialogToForm(dlg, dlgFlds);
            _cFlds = dlgFlds;
            formSwapped = true;
            FillLists(ref dlgFlds);
            BeforeFormShow(ref dlgFlds);
            return dlg;
        }

        /// <summary>Gives the page its fields back and closes the add/edit dialog.</summary>
        private void CloseEditDialog(ctrlFlds pageFlds, ctrlFlds dlgFlds, bool formSwapped)
        {
            if (formSwapped)
            {
                _cFlds = pageFlds;
            }
            if (dlgFlds != null)
            {
                dlgFlds.CloseControl();
            }
            if (_fEdit != null && !_fEdit.IsDisposed)
            {
                _fEdit.Dispose();
            }
        }

        /// <summary>
        /// Gives the add/edit dialog or the viewer the size of the form built in it (its design
        /// size only holds the toolbar), within the screen; fEdit keeps MinimumSize.Width as the
        /// narrowest it opens at, and a size the user saved for the table still wins.
        /// </summary>
        private static void SizeDialogToForm(fEdit dlg, ctrlFlds flds)
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            int extraW = dlg.Width - dlg.pnlFlds.Width + 30;
            int extraH = dlg.Height - dlg.pnlFlds.Height + 20;
            int w = Math.Min(flds.Width + extraW, area.Width);
            int h = Math.Min(flds.Height + extraH, area.Height);
            dlg.MinimumSize = new System.Drawing.Size(w, 0);
            dlg.Size = new System.Drawing.Size(w, h);
        }

        /// <summary>
        /// Shows the record in the modeless viewer (read only). An open viewer shows the new record.
        /// </summary>
        internal void ViewRecord(string recordKeyID)
        {
            try
            {
                if (recordKeyID.Length == 0 || !IsInitialized())
                {
                    return;
                }
                DataRow dRow = ReadDataRow(recordKeyID, "", "", true);
                if (dRow == null)
                {
                    MessageBox.Show("Unable to find this record in the database; has another user made changes to this record or removed it?.", "Record Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                ctrlFlds viewFlds = _nFlds;
                if (_nEdit == null || _nEdit.IsDisposed || viewFlds == null || viewFlds.IsDisposed)
                {
                    if (viewFlds != null)
                    {
                        viewFlds.CloseControl();
                    }
                    viewFlds = null;
                    _nEdit = new fEdit();
                    fEdit viewer = _nEdit;
                    if (!BuildFormTemp(ref viewer, ref viewFlds))
                    {
                        return;
                    }
                    SizeDialogToForm(viewer, viewFlds);
                    _nFlds = viewFlds;
                    FillLists(ref viewFlds);
                    BeforeFormShow(ref viewFlds);
                }

                gBase.ShowDataRowOnFldCtrl(ref viewFlds, ref dRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _tableName, _connString, _imageDirectory);
                FieldControlDataLoaded(ref viewFlds);
                gBase.SetPageMode(ref viewFlds, "none", false, _fldNames, _fldTypes, _fldFormats, _fldControls, _fldVisible, _fldRequired, _fldButtons, _tableName, _connString);
                _nEdit.ShowEditInfo(FormatEditorInfo(ref dRow, ""));
                _nEdit.ViewRecord(_formTitle, _tableName);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Edits (or, with isCopyFunction, copies and then edits) every record of keyList at once:
        /// the fields the user fills in on an empty form are written to each record. Returns true
        /// when a record was saved.
        /// </summary>
        internal bool BatchEditRecord(ArrayList keyList, bool isCopyFunction)
        {
            bool changed = false;
            ctrlFlds pageFlds = _cFlds;
            ctrlFlds dlgFlds = null;
            bool formSwapped = false;
            try
            {
                if (keyList == null || keyList.Count == 0 || !IsInitialized())
                {
                    return false;
                }

                DataRow blankRow = CreateNewRecord(false, true);
                fEdit dlg = OpenEditDialog(ref dlgFlds, ref formSwapped);
                if (dlg == null)
                {
                    return false;
                }
                gBase.ShowDataRowOnFldCtrl(ref dlgFlds, ref blankRow, _fldNames, _fldTypes, _fldFormats, _fldControls, _tableName, _connString, _imageDirectory);
                gBase.SetPageMode(ref dlgFlds, "edit", _isEditor, _fldNames, _fldTypes, _fldFormats, _fldControls, _fldVisible, _fldRequired, _fldButtons, _tableName, _connString);
                dlg.ShowEditInfo(Strings.FormatNumber(keyList.Count, 0) + " record(s) selected; only the fields you change are updated.");

                // What the empty form reads back, so only the fields the user changed are applied.
                DataRow beforeRow = CreateNewRecord(false, true);
                ReadRowFromForm(ref dlgFlds, ref beforeRow);

                if (!dlg.AddEditRecord("", _formTitle, _tableName, false, true))
                {
                    return false;
                }

                DataRow afterRow = CreateNewRecord(false, true);
                if (!ReadRowFromForm(ref dlgFlds, ref afterRow))
                {
                    return false;
                }
                string sysFlds = "|" + mData.SystemFields + "|";
                ArrayList changedFlds = new ArrayList();
                foreach (string fld in _fldNames.Split('|'))
                {
                    if (fld.Length > 0 && fld != _keyFld && !sysFlds.Contains("|" + fld + "|")
                        && beforeRow[fld].ToString() != afterRow[fld].ToString())
                    {
                        changedFlds.Add(fld);
                    }
                }
                _cFlds = pageFlds;
                formSwapped = false;
                if (changedFlds.Count == 0)
                {
                    return false;
                }

                int cnt = 0;
                foreach (object keyObj in keyList)
                {
                    string recordKey = Convert.ToString(keyObj);
                    if (recordKey.Length == 0)
                    {
                        continue;
                    }
                    if (isCopyFunction)
                    {
                        CopyRecord(recordKey, false);
                        if (!_reloadGrid)
                        {
                            continue;
                        }
                        recordKey = _lastRecordKey;
                    }

                    _isBatchEditing = true;
                    DataRow dRow = ReadDataRow(recordKey, "", "", false);
                    if (dRow == null)
                    {
                        continue;
                    }
                    _origRow = null;
                    dRow.BeginEdit();
                    foreach (string fld in changedFlds)
                    {
                        mData.UpdateFieldByColumnDataType(ref dRow, fld, afterRow[fld]);
                    }
                    dRow.EndEdit();
                    if (SaveDataRow(ref dRow, false, false) > 0)
                    {
                        changed = true;
                        cnt++;
                        gWait.ShowProgressBar(cnt.ToString() + " Updated...");
                    }
                    _isBatchEditing = false;
                }
                _isBatchEditing = false;
                BatchEditingComplete(ref keyList);

                if (changed && _frmIsOpen)
                {
                    LoadNavigator(true, true, 0, "", _defSort);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
            finally
            {
                _isBatchEditing = false;
                CloseEditDialog(pageFlds, dlgFlds, formSwapped);
                gWait.ShowProgressBar("");
            }
            return changed;
        }

        /// <summary>
        /// Edits one entry of the alternate (split-entry) worksheet and reloads that sheet.
        /// </summary>
        internal void SplitEntryEdit(string recordKeyID)
        {
            if (recordKeyID.Length == 0)
            {
                return;
            }
            string key = recordKeyID;
            AddEditRecord(ref key, false);
            if (_reloadGrid && _altSheet != null)
            {
                _altSheet.LoadData(true);
            }
        }

        /// <summary>
        /// Deletes one entry of the alternate (split-entry) worksheet and reloads that sheet.
        /// </summary>
        internal void SplitEntryDelete(string recordKeyID)
        {
            if (recordKeyID.Length == 0)
            {
                return;
            }
            string key = recordKeyID;
            if (DeleteRecord(ref key, true) && _altSheet != null)
            {
                _altSheet.LoadData(true);
            }
        }

        #endregion

        #region ========================                       Field control events                          ========================

        private void _cFlds__TextBoxLostFocus(string fieldName, string selectedValue)
        {
            RunToolsOption(fieldName, "", selectedValue, gData.ctrlActionCalculate, CurrentFormKeyID());
        }

        private void _cFlds__ComboBoxValueChanged(string fieldName, string selectedValue)
        {
            RunToolsOption(fieldName, "", selectedValue, gData.ctrlActionShowItem, CurrentFormKeyID());
            RunToolsOption(fieldName, "", selectedValue, gData.ctrlActionUpdate, CurrentFormKeyID());
        }

        private void _cFlds__CheckBoxValueChanged(string fieldName, bool isChecked)
        {
            RunToolsOption(fieldName, "", isChecked ? "Yes" : "No", gData.ctrlActionUpdate, CurrentFormKeyID());
        }

        private void _cFlds__CheckedListBoxClick(string fieldName)
        {
            string fieldValue = _cFlds != null ? _cFlds.GetFieldValue(fieldName) : "";
            RunToolsOption(fieldName, "", fieldValue, gData.ctrlActionUpdate, CurrentFormKeyID());
        }

        private void _cFlds__ButtonClickBrowse(string fieldName)
        {
            string fieldValue = _cFlds != null ? _cFlds.GetFieldValue(fieldName) : "";
            RunToolsOption(fieldName, "Browse", fieldValue, gData.ctrlActionRefreshData, CurrentFormKeyID());
        }

        private void _cFlds__ButtonClickCustom(string fieldName, string buttonText)
        {
            try
            {
                string fieldValue = "";
                if (_cFlds != null && fieldName.Length > 0)
                {
                    fieldValue = _cFlds.GetFieldValue(fieldName);
                }
                // "Sticky Notes" is handled by the table's RunToolsOption (objInvoice opens the
                // customer's note).
                RunToolsOption(fieldName, buttonText, fieldValue, gData.ctrlActionValidateGS1, CurrentFormKeyID());
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void _cFlds__ButtonClickColor(string fieldName, string fieldValue)
        {
            RunToolsOption(fieldName, "Color", fieldValue, gData.ctrlActionShowColor, CurrentFormKeyID());
        }

        private void _cFlds__ListBoxDoubleClick(string fieldName, bool isEnabled)
        {
            string fieldValue = _cFlds != null ? _cFlds.GetFieldValue(fieldName) : "";
            RunToolsOption(fieldName, "", fieldValue, gData.ctrlActionShowInstructions, CurrentFormKeyID());
        }

        private void _cFlds__RequestAddAttachments(ref bool documentsAdded, string parentKeyID, string parentTable)
        {
            if (parentKeyID.Length == 0)
            {
                parentKeyID = CurrentFormKeyID();
            }
            if (parentTable.Length == 0)
            {
                parentTable = _tableName;
            }
            if (parentKeyID.Length > 0)
            {
                gBase.AddAttachments(ref documentsAdded, "", parentKeyID, parentTable);
            }
        }

        /// <summary>
        /// The rich-text field was changed from the document writer while the record is only shown:
        /// the record is saved with the new text. In edit mode it is saved with the form.
        /// </summary>
        private void _cFlds__RequestRTFDataUpdated(string fieldName)
        {
            if (_cFlds != null && _cFlds.PageModeCurrent.ToLower() == "none")
            {
                SaveFormChanges(false, false, false);
            }
        }

        private void _cFlds__RequestDefaultValue(ref string defaultValue, string fieldName)
        {
            defaultValue = gBase.DefaultValueByFieldName(ref _defaultValues, _fldNames, fieldName);
        }

        private void _cFlds__DefaultValueChanged(string fieldName, string newValue)
        {
            gBase.DefaultValuesUpdateByField(ref _defaultValues, fieldName, newValue, _fldNames);
        }

        private void _cFlds__RequestLinkListButtonClick(string fieldName, string buttonText, string selectedValue)
        {
            UpdateLinks(buttonText, fieldName, selectedValue);
        }

        /// <summary>
        /// New or Edit of a combo's list item: the object adds or edits the record behind the item
        /// and puts the value in the field; the field's value goes back to the combo.
        /// </summary>
        private void _cFlds__RequestRefreshAddEditItem(ref string navigatorValue, string fieldName)
        {
            RunToolsOption(fieldName, "", navigatorValue, gData.ctrlActionAdd, CurrentFormKeyID());
            if (_cFlds != null)
            {
                navigatorValue = _cFlds.GetFieldValue(fieldName);
            }
        }

        private void _cFlds__RequestRefreshList(string fieldName)
        {
            RunToolsOption(fieldName, "", "", gData.ctrlActionComboRefresh, CurrentFormKeyID());
        }

        private void _cFlds__RequestSendEmail(string fieldName, string fieldValue)
        {
            if (fieldValue.Trim().Length > 0)
            {
                gUtils.SendEmailNote(fieldValue.Trim());
            }
        }

        private void _cFlds__RequestOpenWebsite(string fieldName, string fieldValue)
        {
            if (fieldValue.Trim().Length > 0)
            {
                gUtils.OpenWebSite(fieldValue.Trim());
            }
        }

        /// <summary>
        /// A scanned file came back through the form ("file|category|description|key|table"): it
        /// is attached to the record it was scanned for.
        /// </summary>
        private void _cFlds__ScannerTXTFileInfoChanged(string fileInfo)
        {
            try
            {
                string[] info = (fileInfo + "||||").Split('|');
                string fileName = info[0];
                string parentKeyID = info[3].Length > 0 ? info[3] : CurrentFormKeyID();
                string parentTable = info[4].Length > 0 ? info[4] : _tableName;
                if (fileName.Length > 0 && System.IO.File.Exists(fileName) && parentKeyID.Length > 0)
                {
                    gBase.AddAttachmentFromSourceTable(fileName, info[2], parentKeyID, parentTable, info[1]);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void _cFlds__ImageChanged(bool imageCleared, string fieldName)
        {
            ImageChanged(imageCleared, fieldName);
        }

        private void _cFlds__ImageMarkerUpdated(ref string markerNumber, bool newMarker, bool markerDeleted, string fieldName)
        {
            // The markers are stored with the image field when the form is read (its "_M" field);
            // the number proposed by the image control is kept.
        }

        /// <summary>
        /// Completes the text typed in a type-ahead field with the first matching value of its
        /// list, the added part selected so typing goes on over it.
        /// </summary>
        private void _cFlds__TextBoxLookupTypeaheadValue(ref TextBox txtBox, string fieldName, int keyCode)
        {
            try
            {
                if (!_hasTypeAheads || _TAData == null || txtBox == null)
                {
                    return;
                }
                switch ((Keys)keyCode)
                {
                    case Keys.Back:
                    case Keys.Delete:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.Tab:
                    case Keys.Return:
                    case Keys.ShiftKey:
                    case Keys.ControlKey:
                    case Keys.Menu:
                        return;
                }
                for (int i = 0; i <= _TAData.GetUpperBound(0); i++)
                {
                    if (_TAData[i].fieldName != fieldName || _TAData[i].listItems == null)
                    {
                        continue;
                    }
                    string typed = txtBox.Text.Substring(0, Math.Min(txtBox.SelectionStart, txtBox.Text.Length));
                    if (typed.Length == 0)
                    {
                        return;
                    }
                    foreach (object item in _TAData[i].listItems)
                    {
                        string value = Convert.ToString(item);
                        if (value.Length > typed.Length && value.StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                        {
                            txtBox.Text = typed + value.Substring(typed.Length);
                            txtBox.SelectionStart = typed.Length;
                            txtBox.SelectionLength = value.Length - typed.Length;
                            break;
                        }
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        #endregion

        #region ========================                       Navigator events                              ========================

        private void _cNav__ItemSelected(string selectedKey, string selectedItem)
        {
            if (_cNav == null)
            {
                return;
            }
            if (selectedKey.Length == 0)
            {
                selectedKey = _cNav.CurrentRecordKey();
            }
            _selectedRecordKeyID = selectedKey;
            ShowRecordOnPage(selectedKey);
        }

        private void _cNav__NavFilterUpdated(string navigatorFilter)
        {
            if (_fPage != null)
            {
                _fPage.CurrentNavigatorFilter = navigatorFilter;
            }
        }

        private void _cNav__RequestReloadData(bool reloadData, bool requestNavigatorList, int recordsToReturn, string additionalFilter, bool showMessage)
        {
            LoadNavigator(reloadData, true, 0, additionalFilter, _defSort, false, showMessage);
        }

        private void _cNav__ItemEdit(string selectedKey)
        {
            if (_isEditor && selectedKey.Length > 0)
            {
                _fPage__RequestEditRecord(selectedKey, false, false, false);
            }
        }

        private void _cNav__ViewItem(string selectedKey, bool viewInWorksheet)
        {
            if (selectedKey.Length == 0)
            {
                return;
            }
            if (viewInWorksheet)
            {
                OpenAlternateWorksheet(_keyFld + " = '" + selectedKey.Replace("'", "''") + "'");
            }
            else
            {
                ViewRecord(selectedKey);
            }
        }

        private void _cNav__TextSearchCleared()
        {
            _navSearchFilter = "";
        }

        private void _cNav__RequestUserFilterUpdate()
        {
            UserFilterUpdate();
        }

        private void _cNav__RequestUserFilterClearTemp()
        {
            UserFilterClear(false);
        }

        #endregion

        #region ========================                       Page events                                   ========================

        private void _fPage_Closing(object sender, CancelEventArgs e)
        {
            CloseFormPage();
        }

        private void _fPage__RequestDeduplicateTable(string filterText)
        {
            DeduplicateTable(filterText);
        }

        /// <summary>
        /// New, Edit, Copy and Delete of the page's toolbar (Edit also from a double-click in the
        /// navigator). New and Edit happen on the page's form.
        /// </summary>
        private void _fPage__RequestEditRecord(string selectedKey, bool isNewRecord, bool copyRecord, bool deleteRecord)
        {
            try
            {
                if (_cFlds == null)
                {
                    return;
                }
                if (isNewRecord)
                {
                    NewRecordOnPage();
                }
                else if (selectedKey.Length == 0)
                {
                    return;
                }
                else if (copyRecord)
                {
                    _reloadGrid = false;
                    CopyRecord(selectedKey, true);
                    if (_reloadGrid)
                    {
                        _cNav.SelectNavigatorItem(_lastRecordKey);
                        ShowRecordOnPage(_lastRecordKey);
                    }
                }
                else if (deleteRecord)
                {
                    string key = selectedKey;
                    if (DeleteRecord(ref key, true))
                    {
                        ShowRecordOnPage(_cNav.CurrentRecordKey());
                    }
                }
                else
                {
                    DataRow dRow = NewOrExistingRow(false, selectedKey, "", "");
                    if (dRow == null)
                    {
                        return;
                    }
                    bool isDeleted = dRow[_deleteFld].ToString() == "Yes";
                    DataRowIsBeingEdited(ref dRow, false, isDeleted, "", "");
                    _pageNewRow = null;
                    ctrlFlds fldCtrl = _cFlds;
                    ShowRowOnForm(ref fldCtrl, ref dRow);
                    SetPageMode(true, false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        private void _fPage__RequestSaveRecord(bool isNewRecord)
        {
            SaveFormChanges(isNewRecord, false, true);
        }

        private void _fPage__RequestSaveAddNewRecord(bool isNewRecord)
        {
            SaveFormChanges(isNewRecord, true, true);
        }

        /// <summary>Cancel: the changes are dropped and the selected record shown again.</summary>
        private void _fPage__RequestPageModeNone()
        {
            try
            {
                _isCancelling = true;
                string key = _cNav != null ? _cNav.CurrentRecordKey() : "";
                if (key.Length == 0)
                {
                    key = _lastRecordKey;
                }
                ShowRecordOnPage(key);
            }
            finally
            {
                _isCancelling = false;
            }
        }

        private void _fPage__RequestExportData(string filterText, string recordKeyID, bool exportAll, bool exportDisplayed, bool exportRecord)
        {
            ExportData(filterText, recordKeyID, exportAll, exportDisplayed, exportRecord, true);
        }

        private void _fPage__RequestImportData()
        {
            ImportData(true, _isChildTable ? _parentRecordKeyID : "");
        }

        private void _fPage__RequestLoadNavigator()
        {
            LoadNavigator(true, true, 0, "", _defSort, false, true);
        }

        private void _fPage__RequestOptionClicked(string selectedKey, string optionText)
        {
            RunToolsOption("", optionText, "", gData.ctrlActionValidateGS1, selectedKey);
        }

        private void _fPage__RequestPrintReports(string selectedKey)
        {
            string filterText = "";
            string sortText = "";
            CurrentFilterSort(ref filterText, ref sortText);
            PrintReports(selectedKey, filterText, sortText);
        }

        private void _fPage__RequestRebuildNavigatorStoredProc(bool promptUser)
        {
            ReBuildStoredProcs(promptUser);
        }

        private void _fPage__RequestUpdateFieldFromLookup()
        {
            UpdateFieldFromLookup();
        }

        private void _fPage__RequestResaveTable(string filterText, bool useValidation)
        {
            ResaveTable(filterText, true, useValidation);
        }

        private void _fPage__RequestShowWorksheet(string filterText, string recordKeyID)
        {
            OpenWorksheet(filterText, recordKeyID);
        }

        private void _fPage__RequestTextSearchByTable()
        {
            TextSearchStart(false);
        }

        private void _fPage__RequestUpdateListColors()
        {
            ShowNavColorDialog();
            if (_cNav != null)
            {
                _cNav.Refresh();
            }
        }

        /// <summary>
        /// Switches this table between showing the parent record on a tab and above the child
        /// worksheets; the page is opened again in the new layout.
        /// </summary>
        private void _fPage__RequestToggleDisplayParentOnTab()
        {
            try
            {
                string tables = "|" + gPrefs.PrefDisplayParentOnTab + "|";
                if (tables.Contains("|" + _tableName + "|"))
                {
                    tables = tables.Replace("|" + _tableName + "|", "|");
                }
                else
                {
                    tables = tables + _tableName + "|";
                }
                gPrefs.PrefDisplayParentOnTab = tables.Trim('|');

                fPage oldPage = _fPage;
                string recordKey = _lastRecordKey;
                CloseFormPage();
                if (oldPage != null && !oldPage.IsDisposed)
                {
                    oldPage.Close();
                }
                OpenFormPage(_loadedFilter, recordKey);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Sets the folder under which this table's records keep their files (the storage field).
        /// </summary>
        private void _fPage__RequestSetStorageFolder()
        {
            try
            {
                string folder = gDialogs.ShowOpenFolder("Choose the Data Folder for " + _storageLabel, _storageFolder);
                if (folder.Length == 0)
                {
                    return;
                }
                if (!folder.EndsWith(@"\") && !folder.EndsWith("/"))
                {
                    folder += @"\";
                }
                gBase.SaveSystemSetting(_tableName + "-StorageFolder", folder, false, "", false);
                _storageFolder = "";
                StorageFolderVerify(true);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// "Custom Field Color": the user checks the fields to colour and picks the colour (the
        /// list's colour button); both are kept per table and shown at once.
        /// </summary>
        private void _fPage__RequestCustomColorFields()
        {
            try
            {
                if (_cFlds == null)
                {
                    return;
                }
                string[] flds = _fldNames.Split('|');
                string[] lbls = _fldLabels.Split('|');
                string[] vis = _fldVisible.Split('|');
                ArrayList items = new ArrayList();
                for (int i = 0; i <= flds.GetUpperBound(0); i++)
                {
                    if (i <= vis.GetUpperBound(0) && vis[i].Length > 0)
                    {
                        string lbl = i <= lbls.GetUpperBound(0) && lbls[i].Length > 0 ? lbls[i] : flds[i].Replace("_", " ");
                        items.Add(lbl + " (" + flds[i] + ")");
                    }
                }

                ArrayList selected = new ArrayList();
                selected.Add(_customFieldColor.Length > 0 ? _customFieldColor : System.Drawing.Color.White.ToArgb().ToString());
                if (_coloredFields.Length > 0)
                {
                    selected.AddRange(_coloredFields.Split('|'));
                }

                ArrayList result = gDialogs.ShowCheckListBox(items, selected, "Choose the Fields to Color", false, false, true);
                if (result == null || result.Count == 0)
                {
                    return;
                }
                string newColor = result[0].ToString();
                result.RemoveAt(0);
                gPrefs.UserPrefSave(_tableName, "CustomFieldColor", newColor, false);
                gPrefs.UserPrefSave(_tableName, "CustomColoredFields", string.Join("|", result.ToArray()), false);
                ReadFieldColors();

                _cFlds.CustomColoredFields = _coloredFields;
                _cFlds.CustomFieldColor = _customFieldColor;
                ctrlFlds fldCtrl = _cFlds;
                gBase.SetPageMode(ref fldCtrl, _cFlds.PageModeCurrent, _isEditor, _fldNames, _fldTypes, _fldFormats, _fldControls, _fldVisible, _fldRequired, _fldButtons, _tableName, _connString);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        #endregion

        #region ========================                       Edit dialog events                            ========================

        private void _fEdit__RequestValidateBeforeSave(ref bool rowIsOK, bool isNewRecord)
        {
            rowIsOK = SaveEditDialog(isNewRecord);
        }

        /// <summary>
        /// "Save & Add New" of the dialog: the record is saved and the dialog goes on with a new one
        /// (under the same parent).
        /// </summary>
        private void _fEdit__RequestSaveAddNew(ref bool rowIsOK, ref bool isNewRecord)
        {
            try
            {
                rowIsOK = SaveEditDialog(isNewRecord);
                if (!rowIsOK || _cFlds == null)
                {
                    return;
                }
                DataRow dRow = NewOrExistingRow(true, "", _editParentKeyID, _editParentName);
                if (dRow == null)
                {
                    rowIsOK = false;
                    return;
                }
                DataRowIsBeingEdited(ref dRow, true, false, _editParentKeyID, _editParentName);
                _editRow = dRow;
                ctrlFlds fldCtrl = _cFlds;
                ShowEditRowOnDialog(ref fldCtrl, true, true);
                if (_fEdit != null && !_fEdit.IsDisposed)
                {
                    _fEdit.ShowEditInfo("New Record");
                }
                isNewRecord = true;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
                rowIsOK = false;
            }
        }

        private void _fEdit__RequestPrintReports(string selectedKey)
        {
            _fPage__RequestPrintReports(selectedKey);
        }

        private void _fEdit__RequestToggleFieldNames()
        {
            if (_cFlds != null)
            {
                ctrlFlds fldCtrl = _cFlds;
                gBase.ToggleFieldNames(ref fldCtrl, _fldNames, _fldControls);
            }
        }

        /// <summary>
        /// The viewer only shows a record; closing it needs no save.
        /// </summary>
        private void _nEdit__RequestValidateBeforeSave(ref bool rowIsOK, bool isNewRecord)
        {
            rowIsOK = true;
        }

        #endregion

        /// <summary>
        /// The worksheet's Search button (its search text is asked for here).
        /// </summary>
        private void _sheet__RequestTextSearch(ref string searchText)
        {
            TextSearchStart(true);
        }
    }
}
