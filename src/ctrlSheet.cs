/*
 * Declares the request events and delegate types through which the sheet control passes work such
 * as text search, editing, loading, exporting, copying and renumbering records to whoever
 * subscribes, and it sets the control's starting state. Each event's add and remove accessors
 * combine or remove the handler on a separate delegate field, so raising an event means invoking
 * that field. Delegates with ref parameters let a handler write a flag or a table back to the code
 * that raised it. The constructor assigns its defaults before InitializeComponent runs, and
 * Dispose releases the components container before the base class.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCode6
{	
	partial class ctrlSheet:System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The custom accessors keep subscribers in the _RequestTextSearchEvent field. Using += on
		/// a null field yields the handler itself, so the first subscription needs no setup. Using
		/// -= on the last handler sets the field back to null, so the field must be checked for
		/// null before it is invoked.
		/// </summary>
		internal event _RequestTextSearchEventHandler _RequestTextSearch
		{
			add { _RequestTextSearchEvent += value; }
			remove { _RequestTextSearchEvent -= value; }
		}
		/// <summary>
		/// The host runs its own text search for this table.
		/// </summary>
		public delegate void _RequestTextSearchEventHandler();
		internal event _RequestOptionClickedEventHandler _RequestOptionClicked
		{
			add { _RequestOptionClickedEvent += value; }
			remove { _RequestOptionClickedEvent -= value; }
		}
		/// <summary>
		/// The table name and the pressed button's text travel together, so a single handler can
		/// tell which table and which option the click came from.
		/// </summary>
		public delegate void _RequestOptionClickedEventHandler(string tableName, string buttonText);
		internal event _RequestNewItemClickedEventHandler _RequestNewItemClicked
		{
			add { _RequestNewItemClickedEvent += value; }
			remove { _RequestNewItemClickedEvent -= value; }
		}
		public delegate void _RequestNewItemClickedEventHandler(string tableName, string buttonText);
		internal event _RequestShowWorksheetEventHandler _RequestShowWorksheet
		{
			add { _RequestShowWorksheetEvent += value; }
			remove { _RequestShowWorksheetEvent -= value; }
		}
		public delegate void _RequestShowWorksheetEventHandler(string tableName, string filterText);
		internal event _RequestShowPageViewEventHandler _RequestShowPageView
		{
			add { _RequestShowPageViewEvent += value; }
			remove { _RequestShowPageViewEvent -= value; }
		}
		public delegate void _RequestShowPageViewEventHandler(string tableName, string recordKeyID);
		internal event _RequestToggleYesNoEventHandler _RequestToggleYesNo
		{
			add { _RequestToggleYesNoEvent += value; }
			remove { _RequestToggleYesNoEvent -= value; }
		}
		/// <summary>
		/// Because reloadData is passed by reference, the handler can report a result back to the
		/// caller. With several subscribers, each one sees the value left by the one before it.
		/// </summary>
		public delegate void _RequestToggleYesNoEventHandler(ref bool reloadData, ArrayList keyList, string tableName, string fieldName);
		internal event _RequestViewReadOnlyFormEventHandler _RequestViewReadOnlyForm
		{
			add { _RequestViewReadOnlyFormEvent += value; }
			remove { _RequestViewReadOnlyFormEvent -= value; }
		}
		public delegate void _RequestViewReadOnlyFormEventHandler(string tableName);
		internal event _RequestSplitEntryDeleteEventHandler _RequestSplitEntryDelete
		{
			add { _RequestSplitEntryDeleteEvent += value; }
			remove { _RequestSplitEntryDeleteEvent -= value; }
		}
		public delegate void _RequestSplitEntryDeleteEventHandler(string recordKey);
		internal event _RequestSplitEntryEditEventHandler _RequestSplitEntryEdit
		{
			add { _RequestSplitEntryEditEvent += value; }
			remove { _RequestSplitEntryEditEvent -= value; }
		}
		public delegate void _RequestSplitEntryEditEventHandler(string recordKey);
		internal event _RequestCustomEditEventHandler _RequestCustomEdit
		{
			add { _RequestCustomEditEvent += value; }
			remove { _RequestCustomEditEvent -= value; }
		}
		public delegate void _RequestCustomEditEventHandler(string buttonIndex);
		public delegate void _ClosePageEventHandler();
		/// <summary>
		/// One delegate covers several operations, and the flags choose among new, edit, delete,
		/// undelete and purge for the keys in idList. reloadGrid comes back by reference.
		/// </summary>
		public delegate void _RequestEditEventHandler(ref bool reloadGrid, ArrayList idList, bool isNewRecord, bool editRecord, bool doDelete, bool unDeleteRecord, bool purgeRecord, string tableName);
		/// <summary>
		/// Because dtTbl is passed by reference, the handler may replace the table object entirely
		/// instead of only filling the one it was given.
		/// </summary>
		public delegate void _RequestLoadDataEventHandler(ref System.Data.DataTable dtTbl, string navigatorFilter, string tableName);
		public delegate void _RequestPrintReportsEventHandler(string recordKeyID, string tableName);
		public delegate void _RequestCopyRecordEventHandler(ref bool copySuccessful, string recordKeyID, string tableName);
		public delegate void _RequestBatchEditEventHandler(ref bool reloadData, ArrayList keyList, bool isCopyFunction, string tableName);
		public delegate void _RequestTextFormattingEventHandler(ref bool reloadData, string filterText, ArrayList columnList, string formatText, string tableName);
		public delegate void _RequestDeduplicateTableEventHandler(ref bool reloadData, string filterText);
		public delegate void _RequestResaveTableEventHandler(ref bool reloadData, string filterText, bool useValidation);
		public delegate void _RequestImportDataEventHandler(ref bool reloadData);
		public delegate void _RequestExportDataEventHandler(string filterText, string recordKeyID, bool exportAll, bool exportDisplayed, bool exportRecord);
		public delegate void _RequestRenumberAutoNumberFieldEventHandler(ref bool reloadData, string filterText, string sortOrder, ArrayList keyList, int gapNo, string tableName);
		public delegate void _RequestSwapAutoNumberValuesEventHandler(ref bool reloadData, string rowOneKey, string rowTwoKey, bool moveDown, string tableName);

		/// <summary>
		/// The constructor gives every listed field a known value before the designer code builds
		/// the child controls.
		/// </summary>
		public ctrlSheet()
		{
			this.GotFocus += this.ctrlSheet_GotFocus;
			_altBackColor = Color.White;
			_altForeColor = Color.Black;
			_selectionBackClrDefault = Color.LightYellow;
			// The current selection colour starts as a copy of the default, so the default value
			// stays available to restore after the colour is changed.
			_selectionBackClr = _selectionBackClrDefault;
			_selectionForeClr = Color.Black;
			_editedClr = Color.Yellow;
			_editedFont = Color.Red;
			_noEditFontClr = Color.Navy;
			_URLFontClr = Color.MediumBlue;
			_statusBackcolor = Color.White;
			_lastScrollPos = 0;
			_isLoaded = false;
			_allowOrderChange = false;
			_textSearch = "";
			IsRunningTextSearch = false;
			_showAllColumns = false;
			_flds = null;
			_lbls = null;
			_typs = null;
			_fmts = null;
			_visF = null;
			_ctrls = null;
			// No auto-number field is named yet, and _autoNumStart holds 10000 as the starting
			// number.
			_autoNumFld = "";
			_autoNumStart = 10000;
			_currentFilter = "";
			_navigatorFilter = "";
			_defSortOrder = "";
			_settingWordWrap = "";
			_settingColWidth = "";
			_settingColOrder = "";
			_settingColAlign = "";
			_settingColsHidden = "";
			_settingCellFormatText = "";
			_settingCellFormatColor = "";
			_settingCellFormatDataType = "";
			_settingHiddenCols = "";
			_lastVerticalPoint = 0;
			_allowVerticalUpdate = true;
			_allowEdit = true;
			_userIsAdmin = true;
			_userIsEditor = true;
			_userIsOwner = false;
			_userIsReader = false;
			_wasDeleted = false;
			_defaultFilter = "";
			_curColIdx = 0;
			_useBatchEdit = true;
			_useSplitRecord = false;
			_pgModeAdd = "add";
			_pgModeEdit = "edit";
			_pgModeNone = "none";
			// Both filters are expressions on an IsDeleted column that holds the text 'Yes' or
			// 'No'. They use the syntax that DataView.RowFilter and DataTable.Select accept.
			_filterDELYes = "IsDeleted = 'Yes'";
			_filterDELNo = "IsDeleted = 'No'";
			_stayOnTop = false;
			_stayOnTopEnabled = false;
			_preserveCurrentFilter = false;
			_currentCellText = "";
			DataGridView1 = null;
			_dtTbl = null;
			_tableName = "";
			_keyField = "";
			_navKeyFld = "";
			_userPrefsKey = "";
			_defaultCaption = "";
			_isViewOnlyWorksheet = false;
			_isChildWorksheet = false;
			_parentFieldName = "";
			_isOnTabControl = false;
			_colToHide = 0;
			_saveAlignments = false;
			_searchText = "";
			_showCloseButton = true;
			_showNewButton = true;
			_customEditOption = "";
			_allColumnsVisible = false;
			_currentRecordKeyID = "";
			_lastKeyIndex = 0;
			_currentParentKeyID = "";
			_lastSortOrder = "";
			_optionButtons = "";
			_customSortOrder = "";
			_isInSearchMode = false;
			// These lists are created empty rather than left null, so later code can add to them
			// or count them without a null check.
			_filterList = new ArrayList();
			IsDeletedView = false;
			_allowFormat = false;
			_URLColumns = new ArrayList();
			_condFmtEnabled = false;
			_condFmtColorsBackground = false;
			_condFmtFields = new ArrayList();
			_condFmtValues = new ArrayList();
			_condFmtColors = new ArrayList();
			// InitializeComponent runs last, so the designer-built controls and any events raised
			// during their setup already see the defaults above.
			InitializeComponent();
		}

		/// <summary>
		/// This attribute makes the debugger step over the method instead of stopping inside it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose call, not from a
			// finalizer. The finally block makes sure the base class still disposes even if that
			// call throws.
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

	}

}
