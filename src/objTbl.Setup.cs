/*
 * Sets up and tears down a table-backed data object. It wires handlers to two sheet controls,
 * resets every field to defaults, initializes design and data lazily, opens the form page and
 * closes everything down. IsInitialized is the gate. OpenFormPage calls it first, and it runs
 * InitializeDesign, reads preferences and filters, splits the pipe-delimited field descriptors,
 * validates the table and loads the navigator table. The object counts as initialized only once
 * that table has loaded. Most members in the last region are virtual hooks with empty or fixed
 * default bodies for derived classes to override, while NextAutoNumber holds real logic.
 * CloseObject undoes the setup and clears the initialized flag, so the next IsInitialized call
 * repeats the whole setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BaseCode6.My;
using Microsoft.VisualBasic.CompilerServices;
using static BaseCode6.mData;

namespace BaseCode6
{
    #region ========================                       Object Table for Other Objects                           ========================

    internal partial class objTbl
    {

        #region ========================                        Constructors & Variables                    ========================

        /// <summary>
        /// Main sheet control. The setter detaches every handler from the previous sheet before
        /// storing the new one and attaching the same set. Replacing or nulling the sheet therefore
        /// stops the old control from raising events into this object. Assigning the same sheet
        /// twice still leaves one subscription per event, because it is removed and then added
        /// again.
        /// </summary>
        internal virtual ctrlSheet _sheet
        {
            get { return __sheet; }
            set
            {
                // A null previous sheet has nothing to unhook, which is the case on first
                // assignment and after CloseObject sets it to null.
                if (__sheet != null)
                {
                    __sheet._RequestLoadData -= _sheet__RequestLoadData;
                    __sheet._ClosePage -= _sheet__ClosePage;
                    __sheet._RequestOptionClicked -= _sheet__RequestOptionClicked;
                    __sheet._RequestNewItemClicked -= _sheet__RequestNewItemClicked;
                    __sheet._RequestBatchEdit -= _sheet__RequestBatchEdit;
                    __sheet._RequestShowWorksheet -= _sheet__RequestShowWorksheet;
                    __sheet._RequestShowPageView -= _sheet__RequestShowPageView;
                    __sheet._RequestCopyRecord -= _sheet__RequestCopyRecord;
                    __sheet._RequestPrintReports -= _sheet__RequestPrintReports;
                    __sheet._RequestTextSearch -= _sheet__RequestTextSearch;
                    __sheet._RequestDeduplicateTable -= _sheet__RequestDeduplicateTable;
                    __sheet._RequestCustomEdit -= _sheet__RequestCustomEdit;
                    __sheet._RequestEdit -= _sheet__RequestEdit;
                    __sheet._RequestExportData -= _sheet__RequestExportData;
                    __sheet._RequestImportData -= _sheet__RequestImportData;
                    __sheet._RequestRenumberAutoNumberField -= _sheet__RequestRenumberAutoNumberField;
                    __sheet._RequestSwapAutoNumberValues -= _sheet__RequestSwapAutoNumberValues;
                    __sheet._RequestViewReadOnlyForm -= _sheet__RequestViewReadOnlyForm;
                    __sheet._RequestResaveTable -= _sheet__RequestResaveTable;
                    __sheet._RequestTextFormatting -= _sheet__RequestTextFormatting;
                    __sheet._RequestToggleYesNo -= _sheet__RequestToggleYesNo;
                }

                // The new value is stored only after the old one is fully unhooked, so the old and
                // new sheets are never subscribed at the same time.
                __sheet = value;

                if (__sheet != null)
                {
                    __sheet._RequestLoadData += _sheet__RequestLoadData;
                    __sheet._ClosePage += _sheet__ClosePage;
                    __sheet._RequestOptionClicked += _sheet__RequestOptionClicked;
                    __sheet._RequestNewItemClicked += _sheet__RequestNewItemClicked;
                    __sheet._RequestBatchEdit += _sheet__RequestBatchEdit;
                    __sheet._RequestShowWorksheet += _sheet__RequestShowWorksheet;
                    __sheet._RequestShowPageView += _sheet__RequestShowPageView;
                    __sheet._RequestCopyRecord += _sheet__RequestCopyRecord;
                    __sheet._RequestPrintReports += _sheet__RequestPrintReports;
                    __sheet._RequestTextSearch += _sheet__RequestTextSearch;
                    __sheet._RequestDeduplicateTable += _sheet__RequestDeduplicateTable;
                    __sheet._RequestCustomEdit += _sheet__RequestCustomEdit;
                    __sheet._RequestEdit += _sheet__RequestEdit;
                    __sheet._RequestExportData += _sheet__RequestExportData;
                    __sheet._RequestImportData += _sheet__RequestImportData;
                    __sheet._RequestRenumberAutoNumberField += _sheet__RequestRenumberAutoNumberField;
                    __sheet._RequestSwapAutoNumberValues += _sheet__RequestSwapAutoNumberValues;
                    __sheet._RequestViewReadOnlyForm += _sheet__RequestViewReadOnlyForm;
                    __sheet._RequestResaveTable += _sheet__RequestResaveTable;
                    __sheet._RequestTextFormatting += _sheet__RequestTextFormatting;
                    __sheet._RequestToggleYesNo += _sheet__RequestToggleYesNo;
                }
            }
        }

        /// <summary>
        /// Alternate dialog. Unlike the two sheet properties, this is a plain stored value with no
        /// event wiring.
        /// </summary>
        internal virtual baseDlg _altDlg
        {
            get
            {
                return __altDlg;
            }

            set
            {
                __altDlg = value;
            }
        }

        /// <summary>
        /// Alternate sheet. Its setter follows the same unhook, store and hook pattern as _sheet,
        /// and most events go to the same _sheet__ handlers. Closing is routed to
        /// _altSheet__ClosePage instead. It also subscribes the split-entry delete and edit events,
        /// and it does not subscribe ShowWorksheet, ShowPageView or ToggleYesNo.
        /// </summary>
        internal virtual ctrlSheet _altSheet
        {
            get { return __altSheet; }
            set
            {
                if (__altSheet != null)
                {
                    __altSheet._RequestLoadData -= _sheet__RequestLoadData;
                    __altSheet._ClosePage -= _altSheet__ClosePage;
                    __altSheet._RequestOptionClicked -= _sheet__RequestOptionClicked;
                    __altSheet._RequestNewItemClicked -= _sheet__RequestNewItemClicked;
                    __altSheet._RequestBatchEdit -= _sheet__RequestBatchEdit;
                    __altSheet._RequestCopyRecord -= _sheet__RequestCopyRecord;
                    __altSheet._RequestPrintReports -= _sheet__RequestPrintReports;
                    __altSheet._RequestTextSearch -= _sheet__RequestTextSearch;
                    __altSheet._RequestDeduplicateTable -= _sheet__RequestDeduplicateTable;
                    __altSheet._RequestCustomEdit -= _sheet__RequestCustomEdit;
                    __altSheet._RequestEdit -= _sheet__RequestEdit;
                    __altSheet._RequestExportData -= _sheet__RequestExportData;
                    __altSheet._RequestImportData -= _sheet__RequestImportData;
                    __altSheet._RequestRenumberAutoNumberField -= _sheet__RequestRenumberAutoNumberField;
                    __altSheet._RequestSwapAutoNumberValues -= _sheet__RequestSwapAutoNumberValues;
                    __altSheet._RequestViewReadOnlyForm -= _sheet__RequestViewReadOnlyForm;
                    __altSheet._RequestSplitEntryDelete -= _sheet__RequestSplitEntryDelete;
                    __altSheet._RequestSplitEntryEdit -= _sheet__RequestSplitEntryEdit;
                    __altSheet._RequestResaveTable -= _sheet__RequestResaveTable;
                    __altSheet._RequestTextFormatting -= _sheet__RequestTextFormatting;
                }

                __altSheet = value;

                if (__altSheet != null)
                {
                    __altSheet._RequestLoadData += _sheet__RequestLoadData;
                    __altSheet._ClosePage += _altSheet__ClosePage;
                    __altSheet._RequestOptionClicked += _sheet__RequestOptionClicked;
                    __altSheet._RequestNewItemClicked += _sheet__RequestNewItemClicked;
                    __altSheet._RequestBatchEdit += _sheet__RequestBatchEdit;
                    __altSheet._RequestCopyRecord += _sheet__RequestCopyRecord;
                    __altSheet._RequestPrintReports += _sheet__RequestPrintReports;
                    __altSheet._RequestTextSearch += _sheet__RequestTextSearch;
                    __altSheet._RequestDeduplicateTable += _sheet__RequestDeduplicateTable;
                    __altSheet._RequestCustomEdit += _sheet__RequestCustomEdit;
                    __altSheet._RequestEdit += _sheet__RequestEdit;
                    __altSheet._RequestExportData += _sheet__RequestExportData;
                    __altSheet._RequestImportData += _sheet__RequestImportData;
                    __altSheet._RequestRenumberAutoNumberField += _sheet__RequestRenumberAutoNumberField;
                    __altSheet._RequestSwapAutoNumberValues += _sheet__RequestSwapAutoNumberValues;
                    __altSheet._RequestViewReadOnlyForm += _sheet__RequestViewReadOnlyForm;
                    __altSheet._RequestSplitEntryDelete += _sheet__RequestSplitEntryDelete;
                    __altSheet._RequestSplitEntryEdit += _sheet__RequestSplitEntryEdit;
                    __altSheet._RequestResaveTable += _sheet__RequestResaveTable;
                    __altSheet._RequestTextFormatting += _sheet__RequestTextFormatting;
                }
            }
        }

        /// <summary>
        /// Puts every field in a known starting state: empty strings, false flags and null tables
        /// and controls. The key and delete fields start as FLD_KEYID and FLD_DELETE, and the
        /// auto-number type starts as VARCHAR. _checkDuplicates, _isEditor and
        /// _autoNumIncrementOnCopy start true. _fEdit is the only object created here. Everything
        /// else is built later by IsInitialized and OpenFormPage.
        /// </summary>
        public objTbl()
        {
            _isInitialized = false;
            _connString = "";
            _navStoredProc = "";
            _lastParentKey = "";
            _isCancelling = false;
            _isImporting = false;
            _isBatchEditing = false;
            _checkDuplicates = true;
            _keyFld = FLD_KEYID;
            _deleteFld = FLD_DELETE;
            _userFilter = "";
            _securityFilter = "";
            _navFlds = "";
            _listTyps = "";
            _reloadGrid = false;
            _selectedRecordKeyID = "";
            _lastRecordKey = "";
            _lastRecordID = "";
            _origRow = null;
            _defaultValues = null;
            _newTbl = null;
            _navTbl = null;
            _linkTbl = null;
            _cFlds = null;
            _cNav = null;
            _fPage = null;
            _fEdit = new fEdit();
            _nEdit = null;
            _nFlds = null;
            _frmIsOpen = false;
            _navSearchFilter = "";
            _customFieldColor = "";
            _coloredFields = "";
            _dlg = null;
            // These assignments go through the property setters, so any sheet that is already
            // attached would be unhooked here.
            _sheet = null;
            _altDlg = null;
            _altSheet = null;
            _tableName = "";
            _fldNames = "";
            _fldLabels = "";
            _fldTypes = "";
            _fldLengths = "";
            _fldFormats = "";
            _fldRequired = "";
            _fldVisible = "";
            _fldCalcs = "";
            _fldControls = "";
            _fldButtons = "";
            _fldWidths = "";
            _fldGroups = "";
            _fldSections = "";
            _navigatorFld = "";
            _dupCheckFld = "";
            _copyField = "";
            _colorFld = "";
            _colorFields = "";
            _autoNumField = "";
            _autoNumFieldType = FLDTYPE_VARCHAR;
            _autoNumStart = 0;
            _autoNumIsItem = false;
            _autoNumIncrementOnCopy = true;
            _column2Field = "";
            _crossLinkFld = "";
            _defSort = "";
            _allowEditWithoutParentKey = false;
            _allowEnterToTabDown = false;
            _imageDirectory = "";
            _isEditor = true;
            _loadedFilter = "";
            _loadedRecordKeyID = "";
            _useStickyNotes = false;
            _stickyNoteKeyFld = FLD_KEYID;
            _defLabelTemplate = "";
            _formTitle = "";
            // Both default column widths start at 300. This constructor does not change them
            // again.
            _defaultColumnWidth = 300;
            _defaultColumnWidth2 = 300;
            _filterFields = "";
            _isChildTable = false;
            _isParentTable = false;
            _parentTable = "";
            _parentKeyFld = "";
            _parentNavFld = "";
            _parentRecordKeyID = "";
            _childTables = "";
            _childTbls = null;
            _optionBtns = "";
            _optionSheetBtns = "";
            _newItemOptions = "";
            _newItemSelection = "";
            _customEditOptions = "";
            _altSectionKey = "";
            _IsShowingPartialForm = false;
            _clrsDisabled = false;
            _clrValues = "";
            _clrLabels = "";
            _typeAheadFields = "";
            _hasTypeAheads = false;
            _isValidatingDataEntry = false;
            _condFmtValueField = "";
            _condFormattingEnabled = false;
            _condFmtApplyColorsToBackground = false;
            _condFmtLockFieldValues = false;
            _condFmtFieldNames = "";
            _condFmtFieldValues = "";
            _condFmtFieldColors = "";
            _storageField = "";
            _storageLabel = "";
            _storageFolderSetting = "";
            _storageFolder = "";
        }
        #endregion

        #region ========================                       Initialization & Basic Functions                     ========================

        /// <summary>
        /// Runs the full setup only while _isInitialized is false. Later calls skip straight to the
        /// template-table check and return the cached flag. The flag becomes true only when the
        /// connection string is non-empty, both validation calls succeed and the navigator table
        /// loads. Any exception is logged, and the current flag is returned.
        /// </summary>
        internal bool IsInitialized()
        {
            bool tableExists = false;
            int j = 0;
            try
            {
                if (_isInitialized == false)
                {
                    // The base ActiveConnection returns an empty string. Without an override, the
                    // connection check further down skips every data step and the object stays
                    // uninitialized.
                    _connString = ActiveConnection();

                    InitializeDesign();
                    ReadConditionalFormattingInfo();
                    // The sticky-notes option is detected by a substring match on the
                    // option-button list.
                    _useStickyNotes = _optionBtns.Contains("Sticky Notes");
                    // Redirects sticky notes to Contacts_KeyID when no separate key field was
                    // chosen. This uses a substring check on the whole pipe-joined field list.
                    if (_useStickyNotes && (_stickyNoteKeyFld.Length == 0 || _stickyNoteKeyFld == _keyFld) && _fldNames.Contains("Contacts_KeyID"))
                    {
                        _stickyNoteKeyFld = "Contacts_KeyID";
                    }
                    // ClearVariables runs after the design has been read. It closes any open page
                    // and drops cached tables and filters, so the values read below start fresh;
                    // for example, _userFilter is blanked here and read again from preferences.
                    ClearVariables();
                    SetAutoNumType();
                    // Builds one type-ahead entry per pipe segment, each with an empty ArrayList.
                    // For example, "City|State" gives two entries.
                    if (_typeAheadFields.Length > 0)
                    {
                        _hasTypeAheads = true;
                        string[] vara = _typeAheadFields.Split('|');
                        _TAData = new TypeAheadLists[vara.GetUpperBound(0) + 1];
                        int cnt = vara.GetUpperBound(0);
                        for (j = 0; j <= cnt; j++)
                        {
                            _TAData[j].fieldName = vara[j];
                            _TAData[j].listItems = new ArrayList();
                        }
                        vara = null;
                    }
                    // Restores the record key that CloseObject saved to user preferences the last
                    // time the object was closed.
                    _lastRecordKey = gPrefs.UserPrefRead(_tableName, "LastKey");
                    _userFilter = gPrefs.UserFilterByTable(_tableName);
                    _securityFilter = gBase.SecurityFilterByUserKey(_tableName);
                    ReadFieldColors();
                    _isChildTable = false;
                    _isParentTable = false;
                    // Classifies the table. With child tables and a parent table it is a child
                    // only. With child tables alone it is a parent. With a parent table alone it
                    // is a child. With neither, both flags stay false.
                    if (_childTables.Length > 0)
                    {
                        _childTbls = _childTables.Split('|');
                        if (_parentTable.Length > 0)
                        {
                            _isChildTable = true;
                        }
                        else
                        {
                            _isParentTable = true;
                        }
                    }
                    else if (_parentTable.Length > 0)
                    {
                        _isChildTable = true;
                    }
                    if (_connString.Length > 0)
                    {
                        string pFld = "";
                        // The parent key field is passed to the navigator field builder only for
                        // child tables.
                        if (_isChildTable)
                        {
                            pFld = _parentKeyFld;
                        }

                        // ConcatenateNavigatorFields fills _navFlds and _listTyps by ref, and
                        // ValidateTable reports by ref whether the table already existed. Both
                        // must succeed before defaults are set up and data is loaded.
                        if (Conversions.ToBoolean(mData.ConcatenateNavigatorFields(ref _navFlds, ref _listTyps, _navigatorFld, pFld, _dupCheckFld, _colorFields, _filterFields, _defSort, _fldNames, _fldTypes)) && gData.ValidateTable(ref tableExists, _connString, _tableName, _fldNames, _fldTypes, _fldLengths, true, true))
                        {
                            // Stored-procedure validation happens only when the connection string
                            // is recognized as SQL. It uses the navigator fields just built.
                            if (mData.IsConnStrSQL(_connString))
                            {
                                gData.ValidateTableStoredProcs(_connString, _navFlds, _tableName, tableExists);
                            }
                            gBase.DefaultValuesInit(ref _defaultValues, _fldNames, _fldTypes, _fldCalcs, _tableName);
                            // These pipe lists are parallel, so one index j addresses the same
                            // field in each. The scan runs from the last field down to the first.
                            string[] flds = _fldNames.Split('|');
                            string[] calcs = _fldCalcs.Split('|');
                            string[] ctrls = _fldControls.Split('|');
                            string[] lbls = _fldLabels.Split('|');
                            for (j = flds.GetUpperBound(0); j >= 0; j += -1)
                            {
                                // For the navigator field, a bracketed calculation that is not yet
                                // wrapped becomes a text calculation. For example, "[First]
                                // [Last]" becomes "@TEXT([First] [Last])".
                                if (flds[j] == _navigatorFld)
                                {
                                    if (calcs[j].Length > 0 && calcs[j].Contains("[") && calcs[j].Contains("]") && !calcs[j].ToUpper().StartsWith("@TEXT("))
                                    {
                                        calcs[j] = "@TEXT(" + calcs[j] + ")";
                                    }
                                    // A navigator field using a lst-link or lst-link-lg control
                                    // becomes the cross-link field, and the loop stops there.
                                    if (ctrls[j] == "lst-link" | ctrls[j] == "lst-link-lg")
                                    {
                                        _crossLinkFld = flds[j];
                                        break;
                                    }
                                }
                                // The storage label comes from the field's own label when one is
                                // set. Otherwise underscores become spaces, so "Photo_Folder"
                                // gives "Photo Folder".
                                if (_storageField.Length > 0 && flds[j] == _storageField)
                                {
                                    if (lbls[j].Length > 0)
                                    {
                                        _storageLabel = lbls[j];
                                    }
                                    else
                                    {
                                        _storageLabel = _storageField.Replace("_", " ");
                                    }
                                }
                            }
                            // Rejoins the calculations so that the @TEXT wrapping persists in
                            // _fldCalcs.
                            _fldCalcs = string.Join("|", calcs);
                            flds = null;
                            calcs = null;
                            ctrls = null;
                            _navTbl = ReadTableData(true);

                            // A null navigator table leaves the object uninitialized, so the next
                            // call retries the whole setup.
                            _isInitialized = _navTbl != null;
                            if (_isInitialized)
                            {
                                UpdateNavTableMemoFields();
                            }
                        }
                    }
                }

                // The empty template table is built whenever it is missing, even if initialization
                // just failed without an exception. ClearVariables nulls it, so a fresh setup
                // always rebuilds it.
                if (_newTbl == null)
                {
                    _newTbl = mData.CreateEmptyTable(ref _fldNames, ref _fldTypes, _tableName);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
            return _isInitialized;
        }

        /// <summary>
        /// Marks memo columns in the navigator table by setting each such column's DefaultValue to
        /// the FLDTYPE_MEMO constant. _navFlds and _listTyps are parallel pipe lists, and every
        /// memo name must exist as a column, or the exception is logged and the remaining columns
        /// are skipped.
        /// </summary>
        private void UpdateNavTableMemoFields()
        {
            try
            {
                if (_navTbl == null)
                {
                    return;
                }

                // A substring test on the type list skips the split and loop when no memo type is
                // present.
                if (_listTyps.Contains(FLDTYPE_MEMO))
                {
                    string[] flds = _navFlds.Split('|');
                    string[] typs = _listTyps.Split('|');
                    int cnt = typs.GetUpperBound(0);
                    for (int j = 0; j <= cnt; j++)
                    {
                        if (typs[j] == FLDTYPE_MEMO)
                        {
                            _navTbl.Columns[flds[j]].DefaultValue = FLDTYPE_MEMO;
                        }
                    }
                    flds = null;
                    typs = null;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false);
            }
        }

        /// <summary>
        /// Remembers the requested filter and record key, then requires successful initialization.
        /// It builds the page the first time and restores the position of a page that is already
        /// open. In both cases it finally selects the requested record, if one was given.
        /// </summary>
        internal void OpenFormPage(string filterText = "", string recordKeyID = "")
        {
            try
            {
                _loadedFilter = filterText;
                _loadedRecordKeyID = recordKeyID;
                if (IsInitialized() == false)
                {
                    return;
                }

                ctrlFlds ctrlFlds = null;
                bool isOpening;
                // The design hook runs on every open, not only during initialization, so design
                // settings are refreshed each time the page is opened.
                InitializeDesign();
                if (!_frmIsOpen)
                {
                    // A page that is missing or already disposed is replaced with a new fPage. A
                    // live page is reused.
                    if (_fPage == null)
                    {
                        _fPage = new fPage();
                    }
                    else if (_fPage.IsDisposed)
                    {
                        _fPage = new fPage();
                    }

                    _fPage.Name = _tableName;

                    // The navigator is created once and fills the left panel with small margins.
                    // Anchoring it on all four sides keeps it sized with the panel.
                    if (_cNav == null)
                    {
                        _cNav = new ctrlNav();
                        _fPage.split1.Panel1.Controls.Add(_cNav);
                        _cNav.Left = 3;
                        _cNav.Width = _fPage.split1.Panel1.Width - 12;
                        _cNav.Top = 3;
                        _cNav.Height = _fPage.split1.Panel1.Height - 4;
                        _cNav.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        _cNav.Visible = true;
                        _cNav.BorderStyle = BorderStyle.None;
                        _cNav.SetFilters(_filterFields);
                    }
                    bool showOnlyOrphans = false;
                    // The preference for showing only orphan records is read only for parent
                    // tables. Otherwise it stays false.
                    if (_isParentTable)
                    {
                        showOnlyOrphans = gPrefs.PrefDisplayParentOnTabByTable(_tableName);
                    }

                    isOpening = true;
                    // BuildForm runs only when no field control exists yet, and its result decides
                    // whether opening continues. An existing field control counts as success.
                    if (_cFlds == null)
                    {
                        Panel formPanel = _fPage.split1.Panel2;
                        isOpening = BuildForm(ref formPanel, ref ctrlFlds, showOnlyOrphans);
                        _cFlds = ctrlFlds;
                    }

                    if (isOpening)
                    {
                        ctrlFlds = _cFlds;
                        // Lists are refilled on every open through the virtual FillLists hook.
                        FillLists(ref ctrlFlds);
                        _cFlds = ctrlFlds;

                        var localData = _fPage;
                        localData.Width = 960;
                        // Page height follows the field control, so a control 500 high gives a
                        // 620-high page. Parent tables later override this with the screen
                        // working-area height minus 10.
                        localData.Height = _cFlds.Height + 120;
                        localData.split1.SplitterDistance = 225;
                        localData.miToggleTabs.Visible = _isParentTable;
                        localData.miStorageFolder.Visible = false;
                        if (_storageField.Length > 0)
                        {
                            localData.miStorageFolder.Visible = true;
                            localData.miStorageFolder.Text = "Set Data Folder for " + _storageLabel;
                        }
                        localData.miLinkOrphans.Visible = _crossLinkFld.Length > 0;
                        localData = null;

                        if (_isParentTable)
                        {
                            // Parent tables set up child sheets for the last record key from
                            // preferences before the page opens.
                            InitChildSheets(_lastRecordKey);
                            _fPage.Height = My.MyProject.Computer.Screen.WorkingArea.Height - 10;
                        }
                        _frmIsOpen = true;

                        // isOpening is reused here. It is true only when no record key was
                        // requested, and it is passed on to LoadNavigator.
                        isOpening = _loadedRecordKeyID.Length == 0;
                        var isSqlDb = IsConnStrSQL(_connString);

                        // The navigator loads only if OpenPage reports success. _frmIsOpen is
                        // already set by this point.
                        if (_fPage.OpenPage(_formTitle, _tableName, _navigatorFld, _filterFields, isSqlDb))
                        {
                            LoadNavigator(true, true, 0, "", _defSort, isOpening);
                        }
                    }
                }
                else
                {
                    // A page that is already open is only restored to its position, and nothing is
                    // rebuilt.
                    _fPage.RestoreLocation();
                }

                // Runs after either branch, so a requested record is selected in a newly opened
                // page and in one that was already open.
                if (_loadedRecordKeyID.Length > 0)
                {
                    _cNav.SelectNavigatorItem(_loadedRecordKeyID, true);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Closes the form page and drops cached keys, filters and tables. Exceptions are swallowed
        /// without logging, so a failed close does not stop initialization or shutdown.
        /// </summary>
        private void ClearVariables()
        {
            try
            {
                CloseFormPage();
                _lastRecordKey = "";
                _lastRecordID = "";
                _userFilter = "";
                _navFlds = "";
                _navStoredProc = "";
                _navTbl = null;
                _newTbl = null;
                _linkTbl = null;
                _origRow = null;
                _defaultValues = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shuts the object down in order: the CloseTableObject hook, saving the last key, closing
        /// the main and alternate dialogs, then clearing state. The final reset of _isInitialized
        /// makes the next IsInitialized call repeat the full setup. Exceptions are swallowed.
        /// </summary>
        internal void CloseObject()
        {
            try
            {
                CloseTableObject();
                // The last key must be saved here, before ClearVariables blanks _lastRecordKey a
                // few steps later.
                gPrefs.UserPrefSave(_tableName, "LastKey", _lastRecordKey);
                if (_dlg != null && !_dlg.IsDisposed)
                {
                    if (_sheet != null)
                    {
                        _dlg.Controls.Remove(_sheet);
                        _sheet.CloseControl();
                        _sheet = null;
                    }
                    // _OKToClose is set before Close is called on the main dialog.
                    _dlg._OKToClose = true;
                    _dlg.Close();

                    _dlg = null;
                }

                if (_altDlg != null && !_altDlg.IsDisposed)
                {
                    if (_altSheet != null)
                    {
                        _altSheet.CloseControl();
                        _altDlg.Controls.Remove(_altSheet);
                        _altSheet = null;
                    }
                    _altDlg.Close();
                    _altDlg = null;
                }

                CloseFormPage();
                ClearVariables();
                // These checks handle sheets that were not hosted in a still-open dialog. Setting
                // them to null runs the setters, which unhook every handler.
                if (_sheet != null)
                {
                    _sheet.CloseControl();
                    _sheet = null;
                }

                if (_altSheet != null)
                {
                    _altSheet.CloseControl();
                    _altSheet = null;
                }

                _TAData = null;
                _typeAheadFields = "";
                _hasTypeAheads = false;
                _isInitialized = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decides whether auto numbers are item-style, which means zero-padded text. "Item_No" is
        /// always item-style VARCHAR. Otherwise, with a non-zero _autoNumStart, the method returns
        /// early and leaves _autoNumIsItem false and the type unchanged. With a zero start, it
        /// looks up the field's declared type and treats VARCHAR as item-style. A field that is not
        /// found leaves the flag false.
        /// </summary>
        private void SetAutoNumType()
        {
            try
            {
                _autoNumIsItem = false;
                if (_autoNumField.Length > 0)
                {
                    if (_autoNumField == "Item_No")
                    {
                        _autoNumIsItem = true;
                        _autoNumFieldType = FLDTYPE_VARCHAR;
                    }
                    else
                    {
                        if (_autoNumStart != 0)
                        {
                            return;
                        }
                        string[] mflds = _fldNames.Split('|');
                        string[] mtyps = _fldTypes.Split('|');
                        int j = 0;
                        int cnt = mflds.GetUpperBound(0);
                        for (j = 0; j <= cnt; j++)
                        {
                            if (mflds[j] == _autoNumField)
                            {
                                _autoNumIsItem = mtyps[j] == FLDTYPE_VARCHAR;
                                _autoNumFieldType = mtyps[j];
                                break;
                            }
                        }
                        mflds = null;
                        mtyps = null;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }
        #endregion

        #region ========================             Public functions designed to be overridden                  ========================


        /// <summary>
        /// The base returns an empty string, which keeps IsInitialized from loading any data until
        /// a derived class supplies a connection.
        /// </summary>
        internal virtual string ActiveConnection()
        {
            return "";
        }


        /// <summary>
        /// The base accepts every child table.
        /// </summary>
        internal virtual bool AddChildTableOnTab(string childTableName)
        {
            return true;
        }


        /// <summary>
        /// The base adds no extra filter.
        /// </summary>
        internal virtual string AdditionalFilter(ref string parentFilter, ref string tableName)
        {
            return "";
        }


        internal virtual void AutoNumbersSwapped(ref DataRow row1, ref DataRow row2, string fieldName)
        {
        }


        internal virtual void BatchEditingComplete(ref ArrayList keyList)
        {
        }


        internal virtual void BeforeFormShow(ref ctrlFlds cFlds)
        {
        }


        internal virtual void BeforeSavingCopiedRecord(ref DataRow copiedRow, ref DataRow originalRow, string originalKeyID, string copyNoOfCount)
        {
        }


        internal virtual void ChangeUIFormat(ref DataRow dRow, bool isNewRecord)
        {
        }


        internal virtual void CloseTableObject()
        {
        }


        internal virtual void CustomEditRecord(string currentRecordKeyID)
        {
        }


        internal virtual void DataRowIsBeingEdited(ref DataRow curRow, bool isNewRecord, bool isDeletedRecord, string parentKeyID, string parentName)
        {
        }


        internal virtual void FieldControlDataLoaded(ref ctrlFlds cFlds)
        {
        }


        internal virtual void FillLists(ref ctrlFlds cFlds)
        {
        }


        internal virtual void FormIsClosing()
        {
        }


        internal virtual void InitializeDesign()
        {
        }


        /// <summary>
        /// Returns the next auto number as text. It reads the current MAX of the field under
        /// filterText and adds one, but never goes below startNum + 1. With start 100, a MAX of
        /// "42" gives "101" and a MAX of "150" gives "151". An empty or non-numeric MAX falls back
        /// to the start number. On any exception it returns startNum + 1 unpadded and logs the
        /// error.
        /// </summary>
        internal virtual string NextAutoNumber(string filterText, string otherFieldName = "", int otherStartNumber = -1)
        {
            string nextVal = "0";
            int intVal;
            string fldName = _autoNumField;
            int startNum = _autoNumStart;
            try
            {
                // Another field is used only if its name appears as a substring of _fldNames.
                // Otherwise _autoNumField stays in use.
                if (otherFieldName.Length > 0)
                {
                    if (_fldNames.Contains(otherFieldName))
                    {
                        fldName = otherFieldName;
                    }
                }
                // Any start number of zero or more overrides _autoNumStart. The default of -1
                // keeps the configured start.
                if (otherStartNumber > -1)
                {
                    startNum = otherStartNumber;
                }
                intVal = startNum;
                if (fldName.Length > 0)
                {
                    string tmpVal = ReadAggregateValue(fldName, filterText, "MAX");
                    if (tmpVal.Length > 0 && Versioned.IsNumeric(tmpVal))
                    {
                        if (Conversions.ToInteger(tmpVal) >= startNum)
                        {
                            intVal = Conversions.ToInteger(tmpVal);
                        }
                    }
                }
                nextVal = (intVal + 1).ToString();
                // Item-style numbers are left-padded to at least three digits, so 8 becomes "008".
                // A value like "1234" is left unchanged.
                if (_autoNumIsItem)
                {
                    nextVal = nextVal.PadLeft(3, '0');
                }
            }
            catch (Exception ex)
            {
                nextVal = (startNum + 1).ToString();
                gLogs.WriteToLog(ref ex, false, "");
            }
            return nextVal;
        }


        internal virtual void ParentChildRecordSaved(string childTableName, string parentKeyID)
        {
        }


        internal virtual void RecordSaved(ref DataRow dRow, bool isNewRecord)
        {
        }


        internal virtual void RefreshConditionalFormattingFields()
        {
        }


        /// <summary>
        /// The base handles no tools option and returns false.
        /// </summary>
        internal virtual bool RunToolsOption(string fieldName, string buttonText, string fieldValue, int ctrlAction, string currentKeyID)
        {
            return false;
        }


        /// <summary>
        /// The base accepts every row without checking it.
        /// </summary>
        internal virtual bool ValidateDataRow(ref DataRow dRow, bool isNewRecord, bool promptUser)
        {
            return true;
        }


        internal virtual void UpdateNewDataRow(ref DataRow curRow)
        {
        }


        /// <summary>
        /// The base reports success and does not change the related row.
        /// </summary>
        internal virtual bool UpdateRelatedDataRow(ref DataRow sourceRow, string sourceTableName, bool promptUser, bool doRefresh = true)
        {
            return true;
        }


        internal virtual void WorksheetIsOpening()
        {
        }


        internal virtual void WorksheetLoadAlternateData(ref DataTable dtTbl, string navigatorFilter, string tableName)
        {
        }


        internal virtual void ImageChanged(bool imageCleared, string fieldName)
        {
        }

        #endregion


    }
    #endregion

}
