/*
 * Connects one objTbl instance to its field, navigator, page and edit controls, and holds the
 * table, field-list, filter, colour, storage and parent/child settings its other members read and
 * write. Each control-holding property is the only route that attaches and detaches event
 * handlers. When one is assigned, its setter unsubscribes every handler from the instance it held,
 * stores the new instance, and then subscribes the same handlers to it. Two pairs of properties
 * route events into one shared set of handlers: _cFlds and _nFlds, and to a lesser degree _fEdit,
 * _nEdit and _fPage. The other fields start at their language defaults (null, false or 0) until
 * assigned.
 */
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class objTbl
	{
        /// <summary>
        /// Plain bool, so it reads false on a new instance until some member sets it.
        /// </summary>
        internal bool _isInitialized;

        internal string _connString;
        internal string _navStoredProc;
        internal string _lastParentKey;

        internal bool _isCancelling;
        internal bool _isImporting;
        internal bool _isBatchEditing;
        internal bool _checkDuplicates;

        internal string _keyFld;
        internal string _deleteFld;

        internal string _userFilter;
        internal string _securityFilter;
        internal string _navFlds;

        internal string _listTyps;
        /// <summary>
        /// Private, unlike the surrounding internal fields, so only objTbl's own members, in any
        /// part of the partial class, can change it.
        /// </summary>
        private bool _reloadGrid;
        internal string _selectedRecordKeyID;
        internal string _lastRecordKey;
        internal string _lastRecordID;

        /// <summary>
        /// Null until assigned. A DataRow stays tied to the DataTable it was taken from through its
        /// Table property, so a row held here reflects later changes to that table unless it is
        /// detached or the table is replaced.
        /// </summary>
        internal DataRow _origRow;
        /// <summary>
        /// Null until assigned, so code that indexes it must first check that it exists and is long
        /// enough.
        /// </summary>
        internal string[] _defaultValues;

        /// <summary>
        /// The three tables below are null on a new instance and are filled by other members of
        /// objTbl.
        /// </summary>
        internal DataTable _newTbl;
        internal DataTable _navTbl;
        internal DataTable _linkTbl;

        /// <summary>
        /// Backing fields for the event-wiring properties below. Always assign through the
        /// properties: writing one of these directly skips both the unsubscribe from the old
        /// control and the subscribe to the new one.
        /// </summary>
        private ctrlFlds __cFlds;
        private ctrlNav __cNav;
        private fPage __fPage;
        private fEdit __fEdit;
        private fEdit __nEdit;
        private ctrlFlds __nFlds;

        /// <summary>
        /// Setting this to a new ctrlFlds moves all twenty-one field-control event subscriptions
        /// from the old instance to the new one. Example: assigning control B while A is held
        /// removes all twenty-one handlers from A, stores B, and adds the same twenty-one to B, so
        /// A no longer calls into this object. Assigning null only removes them. Re-assigning the
        /// instance already held removes and re-adds each handler, so it never ends up subscribed
        /// twice.
        /// </summary>
        internal virtual ctrlFlds _cFlds
        {
            get { return __cFlds; }

            // MethodImplOptions.Synchronized on an instance member locks on the objTbl instance,
            // so two setters on the same object cannot interleave their unsubscribe, store and
            // subscribe steps. The getter is not locked.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The old instance must be unhooked before the field is overwritten. Afterwards
                // there is no reference left to unhook, and the old control would keep raising
                // events into this object and keep a delegate pointing at it.
                if (__cFlds != null)
                {
                    __cFlds._TextBoxLostFocus -= _cFlds__TextBoxLostFocus;
                    __cFlds._ComboBoxValueChanged -= _cFlds__ComboBoxValueChanged;
                    __cFlds._CheckBoxValueChanged -= _cFlds__CheckBoxValueChanged;
                    __cFlds._CheckedListBoxClick -= _cFlds__CheckedListBoxClick;
                    __cFlds._ButtonClickBrowse -= _cFlds__ButtonClickBrowse;
                    __cFlds._ButtonClickCustom -= _cFlds__ButtonClickCustom;
                    __cFlds._ButtonClickColor -= _cFlds__ButtonClickColor;
                    __cFlds._ListBoxDoubleClick -= _cFlds__ListBoxDoubleClick;
                    __cFlds._RequestAddAttachments -= _cFlds__RequestAddAttachments;
                    __cFlds._RequestRTFDataUpdated -= _cFlds__RequestRTFDataUpdated;
                    __cFlds._RequestDefaultValue -= _cFlds__RequestDefaultValue;
                    __cFlds._DefaultValueChanged -= _cFlds__DefaultValueChanged;
                    __cFlds._RequestLinkListButtonClick -= _cFlds__RequestLinkListButtonClick;
                    __cFlds._RequestRefreshAddEditItem -= _cFlds__RequestRefreshAddEditItem;
                    __cFlds._RequestRefreshList -= _cFlds__RequestRefreshList;
                    __cFlds._RequestSendEmail -= _cFlds__RequestSendEmail;
                    __cFlds._ScannerTXTFileInfoChanged -= _cFlds__ScannerTXTFileInfoChanged;
                    __cFlds._RequestOpenWebsite -= _cFlds__RequestOpenWebsite;
                    __cFlds._ImageChanged -= _cFlds__ImageChanged;
                    __cFlds._ImageMarkerUpdated -= _cFlds__ImageMarkerUpdated;
                    __cFlds._TextBoxLookupTypeaheadValue -= _cFlds__TextBoxLookupTypeaheadValue;
                }

                // The assignment sits between the two blocks, so the removals always target the
                // previous instance and the additions always target the new one.
                __cFlds = value;

                if (__cFlds != null)
                {
                    __cFlds._TextBoxLostFocus += _cFlds__TextBoxLostFocus;
                    __cFlds._ComboBoxValueChanged += _cFlds__ComboBoxValueChanged;
                    __cFlds._CheckBoxValueChanged += _cFlds__CheckBoxValueChanged;
                    __cFlds._CheckedListBoxClick += _cFlds__CheckedListBoxClick;
                    __cFlds._ButtonClickBrowse += _cFlds__ButtonClickBrowse;
                    __cFlds._ButtonClickCustom += _cFlds__ButtonClickCustom;
                    __cFlds._ButtonClickColor += _cFlds__ButtonClickColor;
                    __cFlds._ListBoxDoubleClick += _cFlds__ListBoxDoubleClick;
                    __cFlds._RequestAddAttachments += _cFlds__RequestAddAttachments;
                    __cFlds._RequestRTFDataUpdated += _cFlds__RequestRTFDataUpdated;
                    __cFlds._RequestDefaultValue += _cFlds__RequestDefaultValue;
                    __cFlds._DefaultValueChanged += _cFlds__DefaultValueChanged;
                    __cFlds._RequestLinkListButtonClick += _cFlds__RequestLinkListButtonClick;
                    __cFlds._RequestRefreshAddEditItem += _cFlds__RequestRefreshAddEditItem;
                    __cFlds._RequestRefreshList += _cFlds__RequestRefreshList;
                    __cFlds._RequestSendEmail += _cFlds__RequestSendEmail;
                    __cFlds._ScannerTXTFileInfoChanged += _cFlds__ScannerTXTFileInfoChanged;
                    __cFlds._RequestOpenWebsite += _cFlds__RequestOpenWebsite;
                    __cFlds._ImageChanged += _cFlds__ImageChanged;
                    __cFlds._ImageMarkerUpdated += _cFlds__ImageMarkerUpdated;
                    __cFlds._TextBoxLookupTypeaheadValue += _cFlds__TextBoxLookupTypeaheadValue;
                }
            }
        }

        /// <summary>
        /// Wires the navigator's eight events (selection, filter update, reload, edit, view, search
        /// cleared and the two user-filter requests) to the matching _cNav__ handlers, using the
        /// same unhook, store, rehook order as _cFlds.
        /// </summary>
        internal virtual ctrlNav _cNav
        {
            get { return __cNav; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (__cNav != null)
                {
                    __cNav._ItemSelected -= _cNav__ItemSelected;
                    __cNav._NavFilterUpdated -= _cNav__NavFilterUpdated;
                    __cNav._RequestReloadData -= _cNav__RequestReloadData;
                    __cNav._ItemEdit -= _cNav__ItemEdit;
                    __cNav._ViewItem -= _cNav__ViewItem;
                    __cNav._TextSearchCleared -= _cNav__TextSearchCleared;
                    __cNav._RequestUserFilterUpdate -= _cNav__RequestUserFilterUpdate;
                    __cNav._RequestUserFilterClearTemp -= _cNav__RequestUserFilterClearTemp;
                }

                __cNav = value;

                if (__cNav != null)
                {
                    __cNav._ItemSelected += _cNav__ItemSelected;
                    __cNav._NavFilterUpdated += _cNav__NavFilterUpdated;
                    __cNav._RequestReloadData += _cNav__RequestReloadData;
                    __cNav._ItemEdit += _cNav__ItemEdit;
                    __cNav._ViewItem += _cNav__ViewItem;
                    __cNav._TextSearchCleared += _cNav__TextSearchCleared;
                    __cNav._RequestUserFilterUpdate += _cNav__RequestUserFilterUpdate;
                    __cNav._RequestUserFilterClearTemp += _cNav__RequestUserFilterClearTemp;
                }
            }
        }

        /// <summary>
        /// Moves twenty-one subscriptions, including the Closing event, from the old page to the
        /// new one.
        /// </summary>
        internal virtual fPage _fPage
        {
            get { return __fPage; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (__fPage != null)
                {
                    __fPage.Closing -= _fPage_Closing;
                    __fPage._RequestDeduplicateTable -= _fPage__RequestDeduplicateTable;
                    __fPage._RequestEditRecord -= _fPage__RequestEditRecord;
                    __fPage._RequestSaveRecord -= _fPage__RequestSaveRecord;
                    __fPage._RequestSaveAddNewRecord -= _fPage__RequestSaveAddNewRecord;
                    __fPage._RequestPageModeNone -= _fPage__RequestPageModeNone;
                    __fPage._RequestExportData -= _fPage__RequestExportData;
                    __fPage._RequestImportData -= _fPage__RequestImportData;
                    __fPage._RequestLoadNavigator -= _fPage__RequestLoadNavigator;
                    __fPage._RequestOptionClicked -= _fPage__RequestOptionClicked;
                    __fPage._RequestPrintReports -= _fPage__RequestPrintReports;
                    __fPage._RequestRebuildNavigatorStoredProc -= _fPage__RequestRebuildNavigatorStoredProc;
                    __fPage._RequestUpdateFieldFromLookup -= _fPage__RequestUpdateFieldFromLookup;
                    __fPage._RequestResaveTable -= _fPage__RequestResaveTable;
                    __fPage._RequestShowWorksheet -= _fPage__RequestShowWorksheet;
                    __fPage._RequestTextSearchByTable -= _fPage__RequestTextSearchByTable;
                    __fPage._RequestUpdateListColors -= _fPage__RequestUpdateListColors;
                    // The page's toggle-field-names request goes to the handler named for fEdit.
                    // The page and the edit form therefore share one method, and a change to it
                    // affects both sources.
                    __fPage._RequestToggleFieldNames -= _fEdit__RequestToggleFieldNames;
                    __fPage._RequestToggleDisplayParentOnTab -= _fPage__RequestToggleDisplayParentOnTab;
                    __fPage._RequestSetStorageFolder -= _fPage__RequestSetStorageFolder;
                    __fPage._RequestCustomColorFields -= _fPage__RequestCustomColorFields;
                }

                __fPage = value;

                if (__fPage != null)
                {
                    __fPage.Closing += _fPage_Closing;
                    __fPage._RequestDeduplicateTable += _fPage__RequestDeduplicateTable;
                    __fPage._RequestEditRecord += _fPage__RequestEditRecord;
                    __fPage._RequestSaveRecord += _fPage__RequestSaveRecord;
                    __fPage._RequestSaveAddNewRecord += _fPage__RequestSaveAddNewRecord;
                    __fPage._RequestPageModeNone += _fPage__RequestPageModeNone;
                    __fPage._RequestExportData += _fPage__RequestExportData;
                    __fPage._RequestImportData += _fPage__RequestImportData;
                    __fPage._RequestLoadNavigator += _fPage__RequestLoadNavigator;
                    __fPage._RequestOptionClicked += _fPage__RequestOptionClicked;
                    __fPage._RequestPrintReports += _fPage__RequestPrintReports;
                    __fPage._RequestRebuildNavigatorStoredProc += _fPage__RequestRebuildNavigatorStoredProc;
                    __fPage._RequestUpdateFieldFromLookup += _fPage__RequestUpdateFieldFromLookup;
                    __fPage._RequestResaveTable += _fPage__RequestResaveTable;
                    __fPage._RequestShowWorksheet += _fPage__RequestShowWorksheet;
                    __fPage._RequestTextSearchByTable += _fPage__RequestTextSearchByTable;
                    __fPage._RequestUpdateListColors += _fPage__RequestUpdateListColors;
                    __fPage._RequestToggleFieldNames += _fEdit__RequestToggleFieldNames;
                    __fPage._RequestToggleDisplayParentOnTab += _fPage__RequestToggleDisplayParentOnTab;
                    __fPage._RequestSetStorageFolder += _fPage__RequestSetStorageFolder;
                    __fPage._RequestCustomColorFields += _fPage__RequestCustomColorFields;
                }
            }
        }

        /// <summary>
        /// Subscribes five edit-form events. _RequestCustomColorFields is routed to the handler
        /// named for fPage, the same method the page uses, so custom colour requests from either
        /// source run the same code.
        /// </summary>
        internal virtual fEdit _fEdit
        {
            get { return __fEdit; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (__fEdit != null)
                {
                    __fEdit._RequestValidateBeforeSave -= _fEdit__RequestValidateBeforeSave;
                    __fEdit._RequestSaveAddNew -= _fEdit__RequestSaveAddNew;
                    __fEdit._RequestPrintReports -= _fEdit__RequestPrintReports;
                    __fEdit._RequestToggleFieldNames -= _fEdit__RequestToggleFieldNames;
                    __fEdit._RequestCustomColorFields -= _fPage__RequestCustomColorFields;
                }

                __fEdit = value;

                if (__fEdit != null)
                {
                    __fEdit._RequestValidateBeforeSave += _fEdit__RequestValidateBeforeSave;
                    __fEdit._RequestSaveAddNew += _fEdit__RequestSaveAddNew;
                    __fEdit._RequestPrintReports += _fEdit__RequestPrintReports;
                    __fEdit._RequestToggleFieldNames += _fEdit__RequestToggleFieldNames;
                    __fEdit._RequestCustomColorFields += _fPage__RequestCustomColorFields;
                }
            }
        }

        /// <summary>
        /// Wires a second fEdit instance with only two events. Print requests share
        /// _fEdit__RequestPrintReports with _fEdit, while validation goes to its own
        /// _nEdit__RequestValidateBeforeSave. This instance therefore raises no save-add-new,
        /// toggle-field-names or custom-colour requests into this object.
        /// </summary>
        internal virtual fEdit _nEdit
        {
            get { return __nEdit; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (__nEdit != null)
                {
                    __nEdit._RequestPrintReports -= _fEdit__RequestPrintReports;
                    __nEdit._RequestValidateBeforeSave -= _nEdit__RequestValidateBeforeSave;
                }

                __nEdit = value;

                if (__nEdit != null)
                {
                    __nEdit._RequestPrintReports += _fEdit__RequestPrintReports;
                    __nEdit._RequestValidateBeforeSave += _nEdit__RequestValidateBeforeSave;
                }
            }
        }

        /// <summary>
        /// Subscribes exactly the same twenty-one handlers as _cFlds, so events from this second
        /// field control reach the same _cFlds__ methods as events from the first. A handler that
        /// must act differently for the two controls cannot tell them apart from the subscription
        /// alone.
        /// </summary>
        internal virtual ctrlFlds _nFlds
        {
            get { return __nFlds; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Identical unhook list to _cFlds. If an event is added to one property, add it to
                // both lists in both properties, or one control will stay silent or keep a stale
                // subscription.
                if (__nFlds != null)
                {
                    __nFlds._TextBoxLostFocus -= _cFlds__TextBoxLostFocus;
                    __nFlds._ComboBoxValueChanged -= _cFlds__ComboBoxValueChanged;
                    __nFlds._CheckBoxValueChanged -= _cFlds__CheckBoxValueChanged;
                    __nFlds._CheckedListBoxClick -= _cFlds__CheckedListBoxClick;
                    __nFlds._ButtonClickBrowse -= _cFlds__ButtonClickBrowse;
                    __nFlds._ButtonClickCustom -= _cFlds__ButtonClickCustom;
                    __nFlds._ButtonClickColor -= _cFlds__ButtonClickColor;
                    __nFlds._ListBoxDoubleClick -= _cFlds__ListBoxDoubleClick;
                    __nFlds._RequestAddAttachments -= _cFlds__RequestAddAttachments;
                    __nFlds._RequestRTFDataUpdated -= _cFlds__RequestRTFDataUpdated;
                    __nFlds._RequestDefaultValue -= _cFlds__RequestDefaultValue;
                    __nFlds._DefaultValueChanged -= _cFlds__DefaultValueChanged;
                    __nFlds._RequestLinkListButtonClick -= _cFlds__RequestLinkListButtonClick;
                    __nFlds._RequestRefreshAddEditItem -= _cFlds__RequestRefreshAddEditItem;
                    __nFlds._RequestRefreshList -= _cFlds__RequestRefreshList;
                    __nFlds._RequestSendEmail -= _cFlds__RequestSendEmail;
                    __nFlds._ScannerTXTFileInfoChanged -= _cFlds__ScannerTXTFileInfoChanged;
                    __nFlds._RequestOpenWebsite -= _cFlds__RequestOpenWebsite;
                    __nFlds._ImageChanged -= _cFlds__ImageChanged;
                    __nFlds._ImageMarkerUpdated -= _cFlds__ImageMarkerUpdated;
                    __nFlds._TextBoxLookupTypeaheadValue -= _cFlds__TextBoxLookupTypeaheadValue;
                }

                __nFlds = value;

                if (__nFlds != null)
                {
                    __nFlds._TextBoxLostFocus += _cFlds__TextBoxLostFocus;
                    __nFlds._ComboBoxValueChanged += _cFlds__ComboBoxValueChanged;
                    __nFlds._CheckBoxValueChanged += _cFlds__CheckBoxValueChanged;
                    __nFlds._CheckedListBoxClick += _cFlds__CheckedListBoxClick;
                    __nFlds._ButtonClickBrowse += _cFlds__ButtonClickBrowse;
                    __nFlds._ButtonClickCustom += _cFlds__ButtonClickCustom;
                    __nFlds._ButtonClickColor += _cFlds__ButtonClickColor;
                    __nFlds._ListBoxDoubleClick += _cFlds__ListBoxDoubleClick;
                    __nFlds._RequestAddAttachments += _cFlds__RequestAddAttachments;
                    __nFlds._RequestRTFDataUpdated += _cFlds__RequestRTFDataUpdated;
                    __nFlds._RequestDefaultValue += _cFlds__RequestDefaultValue;
                    __nFlds._DefaultValueChanged += _cFlds__DefaultValueChanged;
                    __nFlds._RequestLinkListButtonClick += _cFlds__RequestLinkListButtonClick;
                    __nFlds._RequestRefreshAddEditItem += _cFlds__RequestRefreshAddEditItem;
                    __nFlds._RequestRefreshList += _cFlds__RequestRefreshList;
                    __nFlds._RequestSendEmail += _cFlds__RequestSendEmail;
                    __nFlds._ScannerTXTFileInfoChanged += _cFlds__ScannerTXTFileInfoChanged;
                    __nFlds._RequestOpenWebsite += _cFlds__RequestOpenWebsite;
                    __nFlds._ImageChanged += _cFlds__ImageChanged;
                    __nFlds._ImageMarkerUpdated += _cFlds__ImageMarkerUpdated;
                    __nFlds._TextBoxLookupTypeaheadValue += _cFlds__TextBoxLookupTypeaheadValue;
                }
            }
        }

        /// <summary>
        /// Plain bool that starts false. The Closing handler wired in _fPage is the visible hook on
        /// this object for the page's shutdown.
        /// </summary>
        internal bool _frmIsOpen;

        private string _navSearchFilter;

        internal string _customFieldColor;
        internal string _coloredFields;

        private baseDlg __dlg;
        private ctrlSheet __sheet;
        private baseDlg __altDlg;
        private ctrlSheet __altSheet;

        /// <summary>
        /// Reads and writes _dlgValue rather than __dlg. Unlike the control properties, the setter
        /// attaches no event handlers, so it only stores the reference, under the same instance
        /// lock.
        /// </summary>
        internal virtual baseDlg _dlg
        {
            get { return _dlgValue; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dlgValue = value;
            }
        }

        /// <summary>
        /// The field-definition strings below are null until assigned, and each is stored whole as
        /// a single string value.
        /// </summary>
        internal string _tableName;
        internal string _fldNames;
        internal string _fldLabels;
        internal string _fldTypes;
        internal string _fldLengths;
        internal string _fldFormats;
        internal string _fldRequired;
        internal string _fldVisible;
        internal string _fldCalcs;
        internal string _fldControls;
        internal string _fldButtons;
        internal string _fldWidths;
        internal string _fldGroups;
        internal string _fldSections;
        internal string _navigatorFld;
        internal string _copyField;
        internal string _dupCheckFld;
        internal string _colorFld;
        internal string _colorFields;
        internal string _autoNumField;
        internal string _autoNumFieldType;
        /// <summary>
        /// Starts at 0 until assigned, as do the two column-width ints further down.
        /// </summary>
        internal int _autoNumStart;
        internal bool _autoNumIsItem;
        internal bool _autoNumIncrementOnCopy;
        internal string _column2Field;
        internal string _crossLinkFld;
        internal string _defSort;
        internal bool _allowEditWithoutParentKey;
        internal bool _allowEnterToTabDown;
        internal string _imageDirectory;
        internal bool _isEditor;
        /// <summary>
        /// Private, like _loadedRecordKeyID and _useStickyNotes, so only objTbl members can change
        /// them, unlike the internal settings around them.
        /// </summary>
        private string _loadedFilter;
        private string _loadedRecordKeyID;
        private bool _useStickyNotes;
        internal string _stickyNoteKeyFld;
        internal string _defLabelTemplate;
        internal string _formTitle;
        internal int _defaultColumnWidth;
        internal int _defaultColumnWidth2;
        internal string _filterFields;

        /// <summary>
        /// _isChildTable and _isParentTable are private and start false. The string parent and
        /// child settings next to them are internal and start null.
        /// </summary>
        private bool _isChildTable;
        private bool _isParentTable;
        internal string _parentTable;
        internal string _parentKeyFld;
        internal string _parentNavFld;
        internal string _parentRecordKeyID;
        internal string _childTables;
        /// <summary>
        /// Private string array, null until assigned. It is distinct from the internal _childTables
        /// string above, so code that changes one does not update the other.
        /// </summary>
        private string[] _childTbls;

        internal string _optionBtns;
        internal string _optionSheetBtns;
        internal string _newItemOptions;
        internal string _newItemSelection;
        internal string _customEditOptions;
        internal string _altSectionKey;        
        /// <summary>
        /// Starts false on a new instance.
        /// </summary>
        internal bool _IsShowingPartialForm;

        /// <summary>
        /// Private colour settings: _clrsDisabled starts false and the two strings start null.
        /// </summary>
        private bool _clrsDisabled;
        private string _clrValues;
        private string _clrLabels;

        internal string _typeAheadFields;
        internal bool _hasTypeAheads;

        /// <summary>
        /// Private array of TypeAheadLists, null until assigned. Check it before indexing even when
        /// _hasTypeAheads is true, since nothing here keeps the two in step.
        /// </summary>
        private TypeAheadLists[] _TAData;

        internal bool _isValidatingDataEntry;

        /// <summary>
        /// Only _condFmtValueField in this group is internal. The other conditional-format settings
        /// are private, so code elsewhere in the assembly can set the value field but not the
        /// enable flag, colours or names.
        /// </summary>
        internal string _condFmtValueField;
        private bool _condFormattingEnabled;
        private bool _condFmtApplyColorsToBackground;
        private bool _condFmtLockFieldValues;
        private string _condFmtFieldNames;
        private string _condFmtFieldValues;
        private string _condFmtFieldColors;

        /// <summary>
        /// _storageField and _storageFolderSetting are internal, while _storageLabel and
        /// _storageFolder are private to objTbl.
        /// </summary>
        internal string _storageField;
        private string _storageLabel;
        internal string _storageFolderSetting;
        private string _storageFolder;

        /// <summary>
        /// The storage field that the _dlg property reads and writes.
        /// </summary>
        private baseDlg _dlgValue;
        private baseDlg _altDlgValue;
    }
}
