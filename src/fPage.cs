using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BaseCode6.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6;

/// <summary>
/// Record page form for one table. Controls are built in InitializeComponent and stored through
/// property setters that rewire their handlers; the per-table state below is set by OpenPage and
/// read by the click handlers when they raise Request events.
/// </summary>
[DesignerGenerated]
internal class fPage : Form
{
	/// <summary>
	/// Signature for _RequestCustomColorFields, raised with no arguments from the Custom Field
	/// Color item.
	/// </summary>
	internal delegate void _RequestCustomColorFieldsEventHandler();

	/// <summary>
	/// filterText is the navigator filter at click time, passed unchanged by miDeduplicate_Click.
	/// </summary>
	internal delegate void _RequestDeduplicateTableEventHandler(string filterText);

	/// <summary>
	/// One signature covers New, Edit, Copy and Delete. New passes an empty key with isNewRecord
	/// true; Edit, Copy and Delete pass the current record key, with copyRecord or deleteRecord
	/// true for Copy and Delete and both false for Edit.
	/// </summary>
	internal delegate void _RequestEditRecordEventHandler(string selectedKey, bool isNewRecord, bool copyRecord, bool deleteRecord);

	/// <summary>
	/// Export uses three flags of which each caller sets exactly one. Export All passes two empty
	/// strings, Export Displayed passes only the filter, and Export Selected Record passes only the
	/// record key.
	/// </summary>
	internal delegate void _RequestExportDataEventHandler(string filterText, string recordKeyID, bool exportAll, bool exportDisplayed, bool exportRecord);

	internal delegate void _RequestImportDataEventHandler();

	internal delegate void _RequestLoadNavigatorEventHandler();

	internal delegate void _RequestOptionClickedEventHandler(string selectedKey, string optionText);

	internal delegate void _RequestPageModeNoneEventHandler();

	internal delegate void _RequestPrintReportsEventHandler(string selectedKey);

	/// <summary>
	/// Only raised from the Rebuild Navigator Stored Proc item, and always with promptUser true.
	/// </summary>
	internal delegate void _RequestRebuildNavigatorStoredProcEventHandler(bool promptUser);

	/// <summary>
	/// useValidation separates Resave Records (false) from Resave Records with Validation (true);
	/// both pass the current navigator filter.
	/// </summary>
	internal delegate void _RequestResaveTableEventHandler(string filterText, bool useValidation);

	/// <summary>
	/// isNewRecord carries _isNewRecord, which btnNew sets and SetPageMode clears when leaving edit
	/// mode.
	/// </summary>
	internal delegate void _RequestSaveAddNewRecordEventHandler(bool isNewRecord);

	/// <summary>
	/// Same argument as the save-and-add-new request: true only after New and before the page
	/// leaves edit mode.
	/// </summary>
	internal delegate void _RequestSaveRecordEventHandler(bool isNewRecord);

	internal delegate void _RequestSetStorageFolderEventHandler();

	/// <summary>
	/// filterText is the navigator filter, except that the exact filter IsDeleted = 'No' arrives as
	/// an empty string; see btnSheet_Click.
	/// </summary>
	internal delegate void _RequestShowWorksheetEventHandler(string filterText, string recordKeyID);

	internal delegate void _RequestTextSearchByTableEventHandler();

	internal delegate void _RequestToggleDisplayParentOnTabEventHandler();

	internal delegate void _RequestToggleFieldNamesEventHandler();

	internal delegate void _RequestUpdateFieldFromLookupEventHandler();

	internal delegate void _RequestUpdateListColorsEventHandler();

	/// <summary>
	/// Container that owns both context menus, so Dispose releases them together with the form.
	/// </summary>
	private IContainer components;

	/// <summary>
	/// Backing fields for the designer controls. Each is assigned once through its property in
	/// InitializeComponent; the properties of clickable items rewire their Click handler on every
	/// assignment.
	/// </summary>
	[AccessedThroughProperty("mnuAttach")]
	private ContextMenuStrip _mnuAttach;

	[AccessedThroughProperty("miAttachOutlookMsgs")]
	private ToolStripMenuItem _miAttachOutlookMsgs;

	[AccessedThroughProperty("miAttachText")]
	private ToolStripMenuItem _miAttachText;

	[AccessedThroughProperty("miAttachFiles")]
	private ToolStripMenuItem _miAttachFiles;

	[AccessedThroughProperty("miAttachOpen")]
	private ToolStripMenuItem _miAttachOpen;

	[AccessedThroughProperty("sepAttachX")]
	private ToolStripSeparator _sepAttachX;

	[AccessedThroughProperty("mnuUtils")]
	private ContextMenuStrip _mnuUtils;

	[AccessedThroughProperty("miImport")]
	private ToolStripMenuItem _miImport;

	[AccessedThroughProperty("miRefresh")]
	private ToolStripMenuItem _miRefresh;

	[AccessedThroughProperty("miResave")]
	private ToolStripMenuItem _miResave;

	[AccessedThroughProperty("miDeduplicate")]
	private ToolStripMenuItem _miDeduplicate;

	[AccessedThroughProperty("sepImport")]
	private ToolStripSeparator _sepImport;

	[AccessedThroughProperty("miExport")]
	private ToolStripMenuItem _miExport;

	[AccessedThroughProperty("miExportDisplayed")]
	private ToolStripMenuItem _miExportDisplayed;

	[AccessedThroughProperty("miExportRecord")]
	private ToolStripMenuItem _miExportRecord;

	[AccessedThroughProperty("sepTemplates")]
	private ToolStripSeparator _sepTemplates;

	[AccessedThroughProperty("miCustomColor")]
	private ToolStripMenuItem _miCustomColor;

	[AccessedThroughProperty("miDefaultColor")]
	private ToolStripMenuItem _miDefaultColor;

	[AccessedThroughProperty("sepDeDup")]
	private ToolStripSeparator _sepDeDup;

	[AccessedThroughProperty("sepExport")]
	private ToolStripSeparator _sepExport;

	[AccessedThroughProperty("miSQLRebuildSP")]
	private ToolStripMenuItem _miSQLRebuildSP;

	[AccessedThroughProperty("sepStProc")]
	private ToolStripSeparator _sepStProc;

	[AccessedThroughProperty("split1")]
	private SplitContainer _split1;

	[AccessedThroughProperty("miUpdateFieldByLkup")]
	private ToolStripMenuItem _miUpdateFieldByLkup;

	[AccessedThroughProperty("miAttachImage")]
	private ToolStripMenuItem _miAttachImage;

	[AccessedThroughProperty("miNavColors")]
	private ToolStripMenuItem _miNavColors;

	[AccessedThroughProperty("sepNavColors")]
	private ToolStripSeparator _sepNavColors;

	[AccessedThroughProperty("miToggleFieldNames")]
	private ToolStripMenuItem _miToggleFieldNames;

	[AccessedThroughProperty("btnClose")]
	private ToolStripButton _btnClose;

	[AccessedThroughProperty("sepNew")]
	private ToolStripSeparator _sepNew;

	[AccessedThroughProperty("btnNew")]
	private ToolStripButton _btnNew;

	[AccessedThroughProperty("sepEdit")]
	private ToolStripSeparator _sepEdit;

	[AccessedThroughProperty("btnEdit")]
	private ToolStripButton _btnEdit;

	[AccessedThroughProperty("sepSave")]
	private ToolStripSeparator _sepSave;

	[AccessedThroughProperty("btnSave")]
	private ToolStripButton _btnSave;

	[AccessedThroughProperty("sepCancel")]
	private ToolStripSeparator _sepCancel;

	[AccessedThroughProperty("btnCancel")]
	private ToolStripButton _btnCancel;

	[AccessedThroughProperty("sepCopy")]
	private ToolStripSeparator _sepCopy;

	[AccessedThroughProperty("btnCopy")]
	private ToolStripButton _btnCopy;

	[AccessedThroughProperty("sepDelete")]
	private ToolStripSeparator _sepDelete;

	[AccessedThroughProperty("btnDelete")]
	private ToolStripButton _btnDelete;

	[AccessedThroughProperty("sepNav")]
	private ToolStripSeparator _sepNav;

	[AccessedThroughProperty("btnNavHide")]
	private ToolStripButton _btnNavHide;

	[AccessedThroughProperty("btnNavShow")]
	private ToolStripButton _btnNavShow;

	[AccessedThroughProperty("sepUtils")]
	private ToolStripSeparator _sepUtils;

	[AccessedThroughProperty("btnUtilities")]
	private ToolStripButton _btnUtilities;

	[AccessedThroughProperty("sepSearch")]
	private ToolStripSeparator _sepSearch;

	[AccessedThroughProperty("btnSearch")]
	private ToolStripButton _btnSearch;

	[AccessedThroughProperty("sepPrint")]
	private ToolStripSeparator _sepPrint;

	[AccessedThroughProperty("btnPrint")]
	private ToolStripButton _btnPrint;

	[AccessedThroughProperty("sepAttach")]
	private ToolStripSeparator _sepAttach;

	[AccessedThroughProperty("btnAttach")]
	private ToolStripButton _btnAttach;

	[AccessedThroughProperty("sepSheet")]
	private ToolStripSeparator _sepSheet;

	[AccessedThroughProperty("btnSheet")]
	private ToolStripButton _btnSheet;

	[AccessedThroughProperty("ToolStrip1")]
	private ToolStrip _ToolStrip1;

	[AccessedThroughProperty("statBar")]
	private StatusStrip _statBar;

	[AccessedThroughProperty("lblEditInfo")]
	private ToolStripStatusLabel _lblEditInfo;

	[AccessedThroughProperty("lblConnection")]
	private ToolStripStatusLabel _lblConnection;

	[AccessedThroughProperty("miResaveValidate")]
	private ToolStripMenuItem _miResaveValidate;

	[AccessedThroughProperty("miEmailSubject")]
	private ToolStripMenuItem _miEmailSubject;

	[AccessedThroughProperty("miEmailDocName")]
	private ToolStripMenuItem _miEmailDocName;

	[AccessedThroughProperty("sepEmail")]
	private ToolStripSeparator _sepEmail;

	[AccessedThroughProperty("miStorageFolder")]
	private ToolStripMenuItem _miStorageFolder;

	[AccessedThroughProperty("miColorFields")]
	private ToolStripMenuItem _miColorFields;

	[AccessedThroughProperty("btnSaveNew")]
	private ToolStripButton _btnSaveNew;

	[AccessedThroughProperty("sepSaveNew")]
	private ToolStripSeparator _sepSaveNew;

	[AccessedThroughProperty("miToggleTabs")]
	private ToolStripMenuItem _miToggleTabs;

	[AccessedThroughProperty("miLinkOrphans")]
	private ToolStripMenuItem _miLinkOrphans;

	/// <summary>
	/// Table this page edits. Set by OpenPage, passed to the gBase and gPrefs calls, and compared
	/// with gBase._tblSysAttach to decide whether the Attach button shows.
	/// </summary>
	private string _tableName;

	/// <summary>
	/// Preference section name, "fPg" plus the table name, so table Customers uses "fPgCustomers".
	/// It keys the splitter and window location, which gives each table its own layout.
	/// </summary>
	private string _sectionKey;

	/// <summary>
	/// Set only by the Close button. Once true, gradient painting and the resize repaint stop;
	/// closing the window any other way leaves it false.
	/// </summary>
	private bool _isClosing;

	private string _caption;

	/// <summary>
	/// False until OpenPage has finished its setup and shown the form; until then the paint and
	/// resize handlers skip the gradient.
	/// </summary>
	private bool _isLoaded;

	/// <summary>
	/// Copied into TopMost on every activation. It starts false and nothing in this form changes
	/// it, so activation keeps TopMost false.
	/// </summary>
	private bool _floatDlg;

	/// <summary>
	/// Splitter distance in pixels, 225, used when no preference is stored and saved in place of an
	/// unrecorded distance.
	/// </summary>
	private int _defaultSplitter;

	/// <summary>
	/// Last splitter distance above 10 pixels seen while the form was visible. Zero means none was
	/// recorded, and CloseFormAndControls then saves _defaultSplitter instead.
	/// </summary>
	private int _lastSplitter;

	/// <summary>
	/// True from a New click until SetPageMode leaves edit mode; both save requests pass it
	/// unchanged. Edit resets it to false, and Copy and Delete leave it as it is.
	/// </summary>
	private bool _isNewRecord;

	/// <summary>
	/// Set in OpenPage from gBase. An admin is always treated as an editor. Both flags start true
	/// until OpenPage runs.
	/// </summary>
	private bool _userIsAdmin;

	private bool _userIsEditor;

	/// <summary>
	/// Window state captured at the end of OpenPage and reapplied by RestoreLocation.
	/// </summary>
	private FormWindowState _myWindowState;

	/// <summary>
	/// Flipped by Toggle Field Names after its event fires. While it is true, New, Edit, Copy and
	/// Delete raise nothing.
	/// </summary>
	internal bool _isShowingFieldNames;

	/// <summary>
	/// Backing delegate fields for the Request events. The click handlers read these fields
	/// directly and invoke a delegate only when it is non-null, so a click with no subscriber does
	/// nothing.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestPageModeNoneEventHandler _RequestPageModeNoneEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestLoadNavigatorEventHandler _RequestLoadNavigatorEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestEditRecordEventHandler _RequestEditRecordEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestPrintReportsEventHandler _RequestPrintReportsEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestOptionClickedEventHandler _RequestOptionClickedEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestSaveRecordEventHandler _RequestSaveRecordEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestSaveAddNewRecordEventHandler _RequestSaveAddNewRecordEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestTextSearchByTableEventHandler _RequestTextSearchByTableEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestDeduplicateTableEventHandler _RequestDeduplicateTableEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestResaveTableEventHandler _RequestResaveTableEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestImportDataEventHandler _RequestImportDataEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestExportDataEventHandler _RequestExportDataEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestUpdateListColorsEventHandler _RequestUpdateListColorsEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestShowWorksheetEventHandler _RequestShowWorksheetEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestRebuildNavigatorStoredProcEventHandler _RequestRebuildNavigatorStoredProcEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestUpdateFieldFromLookupEventHandler _RequestUpdateFieldFromLookupEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestToggleFieldNamesEventHandler _RequestToggleFieldNamesEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestSetStorageFolderEventHandler _RequestSetStorageFolderEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestCustomColorFieldsEventHandler _RequestCustomColorFieldsEvent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private _RequestToggleDisplayParentOnTabEventHandler _RequestToggleDisplayParentOnTabEvent;

	/// <summary>
	/// Key of the record the caller marks as current; empty means none. The attachment and e-mail
	/// actions return early on an empty key, but Edit, Copy, Delete, Print, Worksheet and Export
	/// Selected Record pass it along even when it is empty.
	/// </summary>
	private string _currentRecordKey;

	/// <summary>
	/// Navigator filter last supplied by the caller, forwarded to the dedupe, resave,
	/// export-displayed and worksheet requests.
	/// </summary>
	private string _currentNavFilter;

	private int _minimumWidth;

	/// <summary>
	/// Set once InitChildWorksheet has added a worksheet. SetPageMode and CloseFormAndControls walk
	/// the tabs only when it is true; LoadParentControlOnTab on its own does not set it.
	/// </summary>
	private bool _hasChildWorksheets;

	/// <summary>
	/// Tab control created in the right split panel by the first tab-loading call. It is null until
	/// then and again after CloseFormAndControls has disposed it.
	/// </summary>
	[AccessedThroughProperty("_tabCtrl")]
	private TabControl __tabCtrl;

	/// <summary>
	/// Index of the tab page the next child worksheet goes onto. LoadParentControlOnTab sets it to
	/// 1 so worksheets follow the field tab; a tab control created by InitChildWorksheet starts it
	/// at 0.
	/// </summary>
	private int _nextTabPage;

	/// <summary>
	/// Gate for gradient painting. ShowHideNavigator clears it while collapsing or restoring the
	/// panel and sets it again before its Refresh.
	/// </summary>
	internal bool _enableGradiant;

	/// <summary>
	/// Left-hand gradient color, loaded per table in OpenPage and changed by the color menu items.
	/// The right-hand color stays white because nothing in this form changes it.
	/// </summary>
	internal Color _backcolorDark;

	internal Color _backcolorLight;

	/// <summary>
	/// Font applied to the whole form by OpenPage.
	/// </summary>
	private Font _defaultFont;

	internal virtual ContextMenuStrip mnuAttach
	{
		get
		{
			return _mnuAttach;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_mnuAttach = value;
		}
	}

	/// <summary>
	/// Setter pattern shared by every clickable control property: detach the handler from the old
	/// control, store the new one, and attach the handler to it when it is non-null. Replacing a
	/// control never leaves the handler on two controls, and assigning null only unhooks. The
	/// setter is synchronized on the form instance.
	/// </summary>
	internal virtual ToolStripMenuItem miAttachOutlookMsgs
	{
		get
		{
			return _miAttachOutlookMsgs;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miAttachOutlookMsgs_Click;
			ToolStripMenuItem miAttachOutlookMsgs = _miAttachOutlookMsgs;
			if (miAttachOutlookMsgs != null)
			{
				miAttachOutlookMsgs.Click -= handler;
			}
			_miAttachOutlookMsgs = value;
			miAttachOutlookMsgs = _miAttachOutlookMsgs;
			if (miAttachOutlookMsgs != null)
			{
				miAttachOutlookMsgs.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miAttachText
	{
		get
		{
			return _miAttachText;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miAttachText_Click;
			ToolStripMenuItem miAttachText = _miAttachText;
			if (miAttachText != null)
			{
				miAttachText.Click -= handler;
			}
			_miAttachText = value;
			miAttachText = _miAttachText;
			if (miAttachText != null)
			{
				miAttachText.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miAttachFiles
	{
		get
		{
			return _miAttachFiles;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miAttachFiles_Click;
			ToolStripMenuItem miAttachFiles = _miAttachFiles;
			if (miAttachFiles != null)
			{
				miAttachFiles.Click -= handler;
			}
			_miAttachFiles = value;
			miAttachFiles = _miAttachFiles;
			if (miAttachFiles != null)
			{
				miAttachFiles.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miAttachOpen
	{
		get
		{
			return _miAttachOpen;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miAttachOpen_Click;
			ToolStripMenuItem miAttachOpen = _miAttachOpen;
			if (miAttachOpen != null)
			{
				miAttachOpen.Click -= handler;
			}
			_miAttachOpen = value;
			miAttachOpen = _miAttachOpen;
			if (miAttachOpen != null)
			{
				miAttachOpen.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepAttachX
	{
		get
		{
			return _sepAttachX;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepAttachX = value;
		}
	}

	internal virtual ContextMenuStrip mnuUtils
	{
		get
		{
			return _mnuUtils;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_mnuUtils = value;
		}
	}

	internal virtual ToolStripMenuItem miImport
	{
		get
		{
			return _miImport;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miImport_Click;
			ToolStripMenuItem miImport = _miImport;
			if (miImport != null)
			{
				miImport.Click -= handler;
			}
			_miImport = value;
			miImport = _miImport;
			if (miImport != null)
			{
				miImport.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miRefresh
	{
		get
		{
			return _miRefresh;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miRefresh_Click;
			ToolStripMenuItem miRefresh = _miRefresh;
			if (miRefresh != null)
			{
				miRefresh.Click -= handler;
			}
			_miRefresh = value;
			miRefresh = _miRefresh;
			if (miRefresh != null)
			{
				miRefresh.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miResave
	{
		get
		{
			return _miResave;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miResave_Click;
			ToolStripMenuItem miResave = _miResave;
			if (miResave != null)
			{
				miResave.Click -= handler;
			}
			_miResave = value;
			miResave = _miResave;
			if (miResave != null)
			{
				miResave.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miDeduplicate
	{
		get
		{
			return _miDeduplicate;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miDeduplicate_Click;
			ToolStripMenuItem miDeduplicate = _miDeduplicate;
			if (miDeduplicate != null)
			{
				miDeduplicate.Click -= handler;
			}
			_miDeduplicate = value;
			miDeduplicate = _miDeduplicate;
			if (miDeduplicate != null)
			{
				miDeduplicate.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepImport
	{
		get
		{
			return _sepImport;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepImport = value;
		}
	}

	internal virtual ToolStripMenuItem miExport
	{
		get
		{
			return _miExport;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miExport_Click;
			ToolStripMenuItem miExport = _miExport;
			if (miExport != null)
			{
				miExport.Click -= handler;
			}
			_miExport = value;
			miExport = _miExport;
			if (miExport != null)
			{
				miExport.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miExportDisplayed
	{
		get
		{
			return _miExportDisplayed;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miExportDisplayed_Click;
			ToolStripMenuItem miExportDisplayed = _miExportDisplayed;
			if (miExportDisplayed != null)
			{
				miExportDisplayed.Click -= handler;
			}
			_miExportDisplayed = value;
			miExportDisplayed = _miExportDisplayed;
			if (miExportDisplayed != null)
			{
				miExportDisplayed.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miExportRecord
	{
		get
		{
			return _miExportRecord;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miExportRecord_Click;
			ToolStripMenuItem miExportRecord = _miExportRecord;
			if (miExportRecord != null)
			{
				miExportRecord.Click -= handler;
			}
			_miExportRecord = value;
			miExportRecord = _miExportRecord;
			if (miExportRecord != null)
			{
				miExportRecord.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepTemplates
	{
		get
		{
			return _sepTemplates;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepTemplates = value;
		}
	}

	internal virtual ToolStripMenuItem miCustomColor
	{
		get
		{
			return _miCustomColor;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miCustomColor_Click;
			ToolStripMenuItem miCustomColor = _miCustomColor;
			if (miCustomColor != null)
			{
				miCustomColor.Click -= handler;
			}
			_miCustomColor = value;
			miCustomColor = _miCustomColor;
			if (miCustomColor != null)
			{
				miCustomColor.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miDefaultColor
	{
		get
		{
			return _miDefaultColor;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miDefaultColor_Click;
			ToolStripMenuItem miDefaultColor = _miDefaultColor;
			if (miDefaultColor != null)
			{
				miDefaultColor.Click -= handler;
			}
			_miDefaultColor = value;
			miDefaultColor = _miDefaultColor;
			if (miDefaultColor != null)
			{
				miDefaultColor.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepDeDup
	{
		get
		{
			return _sepDeDup;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepDeDup = value;
		}
	}

	internal virtual ToolStripSeparator sepExport
	{
		get
		{
			return _sepExport;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepExport = value;
		}
	}

	internal virtual ToolStripMenuItem miSQLRebuildSP
	{
		get
		{
			return _miSQLRebuildSP;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miSQLRebuildSP_Click;
			ToolStripMenuItem miSQLRebuildSP = _miSQLRebuildSP;
			if (miSQLRebuildSP != null)
			{
				miSQLRebuildSP.Click -= handler;
			}
			_miSQLRebuildSP = value;
			miSQLRebuildSP = _miSQLRebuildSP;
			if (miSQLRebuildSP != null)
			{
				miSQLRebuildSP.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepStProc
	{
		get
		{
			return _sepStProc;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepStProc = value;
		}
	}

	/// <summary>
	/// Same rewiring, applied to SplitterMoved, which records the distance the user drags the
	/// splitter to.
	/// </summary>
	internal virtual SplitContainer split1
	{
		get
		{
			return _split1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			SplitterEventHandler handler = split1_SplitterMoved;
			SplitContainer split = _split1;
			if (split != null)
			{
				split.SplitterMoved -= handler;
			}
			_split1 = value;
			split = _split1;
			if (split != null)
			{
				split.SplitterMoved += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miUpdateFieldByLkup
	{
		get
		{
			return _miUpdateFieldByLkup;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miUpdateFieldByLkup_Click;
			ToolStripMenuItem miUpdateFieldByLkup = _miUpdateFieldByLkup;
			if (miUpdateFieldByLkup != null)
			{
				miUpdateFieldByLkup.Click -= handler;
			}
			_miUpdateFieldByLkup = value;
			miUpdateFieldByLkup = _miUpdateFieldByLkup;
			if (miUpdateFieldByLkup != null)
			{
				miUpdateFieldByLkup.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miAttachImage
	{
		get
		{
			return _miAttachImage;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miAttachImage_Click;
			ToolStripMenuItem miAttachImage = _miAttachImage;
			if (miAttachImage != null)
			{
				miAttachImage.Click -= handler;
			}
			_miAttachImage = value;
			miAttachImage = _miAttachImage;
			if (miAttachImage != null)
			{
				miAttachImage.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miNavColors
	{
		get
		{
			return _miNavColors;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miNavColors_Click;
			ToolStripMenuItem miNavColors = _miNavColors;
			if (miNavColors != null)
			{
				miNavColors.Click -= handler;
			}
			_miNavColors = value;
			miNavColors = _miNavColors;
			if (miNavColors != null)
			{
				miNavColors.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepNavColors
	{
		get
		{
			return _sepNavColors;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepNavColors = value;
		}
	}

	internal virtual ToolStripMenuItem miToggleFieldNames
	{
		get
		{
			return _miToggleFieldNames;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miToggleFieldNames_Click;
			ToolStripMenuItem miToggleFieldNames = _miToggleFieldNames;
			if (miToggleFieldNames != null)
			{
				miToggleFieldNames.Click -= handler;
			}
			_miToggleFieldNames = value;
			miToggleFieldNames = _miToggleFieldNames;
			if (miToggleFieldNames != null)
			{
				miToggleFieldNames.Click += handler;
			}
		}
	}

	internal virtual ToolStripButton btnClose
	{
		get
		{
			return _btnClose;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnClose_Click;
			ToolStripButton btnClose = _btnClose;
			if (btnClose != null)
			{
				btnClose.Click -= handler;
			}
			_btnClose = value;
			btnClose = _btnClose;
			if (btnClose != null)
			{
				btnClose.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepNew
	{
		get
		{
			return _sepNew;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepNew = value;
		}
	}

	internal virtual ToolStripButton btnNew
	{
		get
		{
			return _btnNew;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnNew_Click;
			ToolStripButton btnNew = _btnNew;
			if (btnNew != null)
			{
				btnNew.Click -= handler;
			}
			_btnNew = value;
			btnNew = _btnNew;
			if (btnNew != null)
			{
				btnNew.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepEdit
	{
		get
		{
			return _sepEdit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepEdit = value;
		}
	}

	internal virtual ToolStripButton btnEdit
	{
		get
		{
			return _btnEdit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnEdit_Click;
			ToolStripButton btnEdit = _btnEdit;
			if (btnEdit != null)
			{
				btnEdit.Click -= handler;
			}
			_btnEdit = value;
			btnEdit = _btnEdit;
			if (btnEdit != null)
			{
				btnEdit.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepSave
	{
		get
		{
			return _sepSave;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepSave = value;
		}
	}

	internal virtual ToolStripButton btnSave
	{
		get
		{
			return _btnSave;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnSave_Click;
			ToolStripButton btnSave = _btnSave;
			if (btnSave != null)
			{
				btnSave.Click -= handler;
			}
			_btnSave = value;
			btnSave = _btnSave;
			if (btnSave != null)
			{
				btnSave.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepCancel
	{
		get
		{
			return _sepCancel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepCancel = value;
		}
	}

	internal virtual ToolStripButton btnCancel
	{
		get
		{
			return _btnCancel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnCancel_Click;
			ToolStripButton btnCancel = _btnCancel;
			if (btnCancel != null)
			{
				btnCancel.Click -= handler;
			}
			_btnCancel = value;
			btnCancel = _btnCancel;
			if (btnCancel != null)
			{
				btnCancel.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepCopy
	{
		get
		{
			return _sepCopy;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepCopy = value;
		}
	}

	internal virtual ToolStripButton btnCopy
	{
		get
		{
			return _btnCopy;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnCopy_Click;
			ToolStripButton btnCopy = _btnCopy;
			if (btnCopy != null)
			{
				btnCopy.Click -= handler;
			}
			_btnCopy = value;
			btnCopy = _btnCopy;
			if (btnCopy != null)
			{
				btnCopy.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepDelete
	{
		get
		{
			return _sepDelete;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepDelete = value;
		}
	}

	internal virtual ToolStripButton btnDelete
	{
		get
		{
			return _btnDelete;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnDelete_Click;
			ToolStripButton btnDelete = _btnDelete;
			if (btnDelete != null)
			{
				btnDelete.Click -= handler;
			}
			_btnDelete = value;
			btnDelete = _btnDelete;
			if (btnDelete != null)
			{
				btnDelete.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepNav
	{
		get
		{
			return _sepNav;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepNav = value;
		}
	}

	internal virtual ToolStripButton btnNavHide
	{
		get
		{
			return _btnNavHide;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnNavHide_Click;
			ToolStripButton btnNavHide = _btnNavHide;
			if (btnNavHide != null)
			{
				btnNavHide.Click -= handler;
			}
			_btnNavHide = value;
			btnNavHide = _btnNavHide;
			if (btnNavHide != null)
			{
				btnNavHide.Click += handler;
			}
		}
	}

	internal virtual ToolStripButton btnNavShow
	{
		get
		{
			return _btnNavShow;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnNavShow_Click;
			ToolStripButton btnNavShow = _btnNavShow;
			if (btnNavShow != null)
			{
				btnNavShow.Click -= handler;
			}
			_btnNavShow = value;
			btnNavShow = _btnNavShow;
			if (btnNavShow != null)
			{
				btnNavShow.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepUtils
	{
		get
		{
			return _sepUtils;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepUtils = value;
		}
	}

	/// <summary>
	/// The Utilities button is wired to btnUtils_Click, whose name differs from the property's.
	/// </summary>
	internal virtual ToolStripButton btnUtilities
	{
		get
		{
			return _btnUtilities;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnUtils_Click;
			ToolStripButton btnUtilities = _btnUtilities;
			if (btnUtilities != null)
			{
				btnUtilities.Click -= handler;
			}
			_btnUtilities = value;
			btnUtilities = _btnUtilities;
			if (btnUtilities != null)
			{
				btnUtilities.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepSearch
	{
		get
		{
			return _sepSearch;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepSearch = value;
		}
	}

	internal virtual ToolStripButton btnSearch
	{
		get
		{
			return _btnSearch;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnSearch_Click;
			ToolStripButton btnSearch = _btnSearch;
			if (btnSearch != null)
			{
				btnSearch.Click -= handler;
			}
			_btnSearch = value;
			btnSearch = _btnSearch;
			if (btnSearch != null)
			{
				btnSearch.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepPrint
	{
		get
		{
			return _sepPrint;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepPrint = value;
		}
	}

	internal virtual ToolStripButton btnPrint
	{
		get
		{
			return _btnPrint;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnPrint_Click;
			ToolStripButton btnPrint = _btnPrint;
			if (btnPrint != null)
			{
				btnPrint.Click -= handler;
			}
			_btnPrint = value;
			btnPrint = _btnPrint;
			if (btnPrint != null)
			{
				btnPrint.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepAttach
	{
		get
		{
			return _sepAttach;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepAttach = value;
		}
	}

	internal virtual ToolStripButton btnAttach
	{
		get
		{
			return _btnAttach;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnAttach_Click;
			ToolStripButton btnAttach = _btnAttach;
			if (btnAttach != null)
			{
				btnAttach.Click -= handler;
			}
			_btnAttach = value;
			btnAttach = _btnAttach;
			if (btnAttach != null)
			{
				btnAttach.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepSheet
	{
		get
		{
			return _sepSheet;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepSheet = value;
		}
	}

	internal virtual ToolStripButton btnSheet
	{
		get
		{
			return _btnSheet;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnSheet_Click;
			ToolStripButton btnSheet = _btnSheet;
			if (btnSheet != null)
			{
				btnSheet.Click -= handler;
			}
			_btnSheet = value;
			btnSheet = _btnSheet;
			if (btnSheet != null)
			{
				btnSheet.Click += handler;
			}
		}
	}

	internal virtual ToolStrip ToolStrip1
	{
		get
		{
			return _ToolStrip1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ToolStrip1 = value;
		}
	}

	internal virtual StatusStrip statBar
	{
		get
		{
			return _statBar;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_statBar = value;
		}
	}

	internal virtual ToolStripStatusLabel lblEditInfo
	{
		get
		{
			return _lblEditInfo;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblEditInfo = value;
		}
	}

	internal virtual ToolStripStatusLabel lblConnection
	{
		get
		{
			return _lblConnection;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_lblConnection = value;
		}
	}

	internal virtual ToolStripMenuItem miResaveValidate
	{
		get
		{
			return _miResaveValidate;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miResaveValidate_Click;
			ToolStripMenuItem miResaveValidate = _miResaveValidate;
			if (miResaveValidate != null)
			{
				miResaveValidate.Click -= handler;
			}
			_miResaveValidate = value;
			miResaveValidate = _miResaveValidate;
			if (miResaveValidate != null)
			{
				miResaveValidate.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miEmailSubject
	{
		get
		{
			return _miEmailSubject;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miEmailSubject_Click;
			ToolStripMenuItem miEmailSubject = _miEmailSubject;
			if (miEmailSubject != null)
			{
				miEmailSubject.Click -= handler;
			}
			_miEmailSubject = value;
			miEmailSubject = _miEmailSubject;
			if (miEmailSubject != null)
			{
				miEmailSubject.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miEmailDocName
	{
		get
		{
			return _miEmailDocName;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miEmailDocName_Click;
			ToolStripMenuItem miEmailDocName = _miEmailDocName;
			if (miEmailDocName != null)
			{
				miEmailDocName.Click -= handler;
			}
			_miEmailDocName = value;
			miEmailDocName = _miEmailDocName;
			if (miEmailDocName != null)
			{
				miEmailDocName.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepEmail
	{
		get
		{
			return _sepEmail;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepEmail = value;
		}
	}

	internal virtual ToolStripMenuItem miStorageFolder
	{
		get
		{
			return _miStorageFolder;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miStorageFolder_Click;
			ToolStripMenuItem miStorageFolder = _miStorageFolder;
			if (miStorageFolder != null)
			{
				miStorageFolder.Click -= handler;
			}
			_miStorageFolder = value;
			miStorageFolder = _miStorageFolder;
			if (miStorageFolder != null)
			{
				miStorageFolder.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miColorFields
	{
		get
		{
			return _miColorFields;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miColorFields_Click;
			ToolStripMenuItem miColorFields = _miColorFields;
			if (miColorFields != null)
			{
				miColorFields.Click -= handler;
			}
			_miColorFields = value;
			miColorFields = _miColorFields;
			if (miColorFields != null)
			{
				miColorFields.Click += handler;
			}
		}
	}

	internal virtual ToolStripButton btnSaveNew
	{
		get
		{
			return _btnSaveNew;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = btnSaveNew_Click;
			ToolStripButton btnSaveNew = _btnSaveNew;
			if (btnSaveNew != null)
			{
				btnSaveNew.Click -= handler;
			}
			_btnSaveNew = value;
			btnSaveNew = _btnSaveNew;
			if (btnSaveNew != null)
			{
				btnSaveNew.Click += handler;
			}
		}
	}

	internal virtual ToolStripSeparator sepSaveNew
	{
		get
		{
			return _sepSaveNew;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepSaveNew = value;
		}
	}

	internal virtual ToolStripMenuItem miToggleTabs
	{
		get
		{
			return _miToggleTabs;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miToggleTabs_Click;
			ToolStripMenuItem miToggleTabs = _miToggleTabs;
			if (miToggleTabs != null)
			{
				miToggleTabs.Click -= handler;
			}
			_miToggleTabs = value;
			miToggleTabs = _miToggleTabs;
			if (miToggleTabs != null)
			{
				miToggleTabs.Click += handler;
			}
		}
	}

	internal virtual ToolStripMenuItem miLinkOrphans
	{
		get
		{
			return _miLinkOrphans;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler handler = miLinkOrphans_Click;
			ToolStripMenuItem miLinkOrphans = _miLinkOrphans;
			if (miLinkOrphans != null)
			{
				miLinkOrphans.Click -= handler;
			}
			_miLinkOrphans = value;
			miLinkOrphans = _miLinkOrphans;
			if (miLinkOrphans != null)
			{
				miLinkOrphans.Click += handler;
			}
		}
	}

	/// <summary>
	/// Set by the caller as the selection changes; nearly every record-level action reads it at
	/// click time.
	/// </summary>
	internal string CurrentRecordKey
	{
		get
		{
			return _currentRecordKey;
		}
		set
		{
			_currentRecordKey = value;
		}
	}

	/// <summary>
	/// Set by the caller whenever the navigator filter changes; read by the dedupe, resave,
	/// export-displayed and worksheet handlers.
	/// </summary>
	internal string CurrentNavigatorFilter
	{
		get
		{
			return _currentNavFilter;
		}
		set
		{
			_currentNavFilter = value;
		}
	}

	/// <summary>
	/// Assigning this property moves TabPaintBackground to the new control's Paint event, so the
	/// null assignment in CloseFormAndControls also detaches painting from the disposed control.
	/// </summary>
	private TabControl _tabCtrl
	{
		get
		{
			return __tabCtrl;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			PaintEventHandler handler = TabPaintBackground;
			TabControl tabCtrl = __tabCtrl;
			if (tabCtrl != null)
			{
				tabCtrl.Paint -= handler;
			}
			__tabCtrl = value;
			tabCtrl = __tabCtrl;
			if (tabCtrl != null)
			{
				tabCtrl.Paint += handler;
			}
		}
	}

	/// <summary>
	/// Exposes the dark gradient color. Setting it does not repaint, so a caller needs a Refresh to
	/// see the change.
	/// </summary>
	internal Color BackColorDark
	{
		get
		{
			return _backcolorDark;
		}
		set
		{
			_backcolorDark = value;
		}
	}

	/// <summary>
	/// Lock-free add: combine the new handler with a snapshot of the field, then swap the result in
	/// only if the field still holds that snapshot; if another thread changed it in between, retry
	/// with the fresh value. Remove runs the same loop with Delegate.Remove, and every event below
	/// follows this pattern.
	/// </summary>
	internal event _RequestPageModeNoneEventHandler _RequestPageModeNone
	{
		add
		{
			_RequestPageModeNoneEventHandler requestPageModeNoneEventHandler = _RequestPageModeNoneEvent;
			_RequestPageModeNoneEventHandler requestPageModeNoneEventHandler2;
			do
			{
				requestPageModeNoneEventHandler2 = requestPageModeNoneEventHandler;
				_RequestPageModeNoneEventHandler combined = (_RequestPageModeNoneEventHandler)Delegate.Combine((Delegate?)(object)requestPageModeNoneEventHandler2, (Delegate?)(object)value);
				requestPageModeNoneEventHandler = Interlocked.CompareExchange(ref _RequestPageModeNoneEvent, combined, requestPageModeNoneEventHandler2);
			}
			while ((object)requestPageModeNoneEventHandler != requestPageModeNoneEventHandler2);
		}
		remove
		{
			_RequestPageModeNoneEventHandler requestPageModeNoneEventHandler = _RequestPageModeNoneEvent;
			_RequestPageModeNoneEventHandler requestPageModeNoneEventHandler2;
			do
			{
				requestPageModeNoneEventHandler2 = requestPageModeNoneEventHandler;
				_RequestPageModeNoneEventHandler remaining = (_RequestPageModeNoneEventHandler)Delegate.Remove((Delegate?)(object)requestPageModeNoneEventHandler2, (Delegate?)(object)value);
				requestPageModeNoneEventHandler = Interlocked.CompareExchange(ref _RequestPageModeNoneEvent, remaining, requestPageModeNoneEventHandler2);
			}
			while ((object)requestPageModeNoneEventHandler != requestPageModeNoneEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Reload Data with no arguments.
	/// </summary>
	internal event _RequestLoadNavigatorEventHandler _RequestLoadNavigator
	{
		add
		{
			_RequestLoadNavigatorEventHandler requestLoadNavigatorEventHandler = _RequestLoadNavigatorEvent;
			_RequestLoadNavigatorEventHandler requestLoadNavigatorEventHandler2;
			do
			{
				requestLoadNavigatorEventHandler2 = requestLoadNavigatorEventHandler;
				_RequestLoadNavigatorEventHandler combined = (_RequestLoadNavigatorEventHandler)Delegate.Combine((Delegate?)(object)requestLoadNavigatorEventHandler2, (Delegate?)(object)value);
				requestLoadNavigatorEventHandler = Interlocked.CompareExchange(ref _RequestLoadNavigatorEvent, combined, requestLoadNavigatorEventHandler2);
			}
			while ((object)requestLoadNavigatorEventHandler != requestLoadNavigatorEventHandler2);
		}
		remove
		{
			_RequestLoadNavigatorEventHandler requestLoadNavigatorEventHandler = _RequestLoadNavigatorEvent;
			_RequestLoadNavigatorEventHandler requestLoadNavigatorEventHandler2;
			do
			{
				requestLoadNavigatorEventHandler2 = requestLoadNavigatorEventHandler;
				_RequestLoadNavigatorEventHandler remaining = (_RequestLoadNavigatorEventHandler)Delegate.Remove((Delegate?)(object)requestLoadNavigatorEventHandler2, (Delegate?)(object)value);
				requestLoadNavigatorEventHandler = Interlocked.CompareExchange(ref _RequestLoadNavigatorEvent, remaining, requestLoadNavigatorEventHandler2);
			}
			while ((object)requestLoadNavigatorEventHandler != requestLoadNavigatorEventHandler2);
		}
	}

	/// <summary>
	/// Raised by New, Edit, Copy and Delete; the flags in each call tell the subscriber which one
	/// was clicked.
	/// </summary>
	internal event _RequestEditRecordEventHandler _RequestEditRecord
	{
		add
		{
			_RequestEditRecordEventHandler requestEditRecordEventHandler = _RequestEditRecordEvent;
			_RequestEditRecordEventHandler requestEditRecordEventHandler2;
			do
			{
				requestEditRecordEventHandler2 = requestEditRecordEventHandler;
				_RequestEditRecordEventHandler combined = (_RequestEditRecordEventHandler)Delegate.Combine((Delegate?)(object)requestEditRecordEventHandler2, (Delegate?)(object)value);
				requestEditRecordEventHandler = Interlocked.CompareExchange(ref _RequestEditRecordEvent, combined, requestEditRecordEventHandler2);
			}
			while ((object)requestEditRecordEventHandler != requestEditRecordEventHandler2);
		}
		remove
		{
			_RequestEditRecordEventHandler requestEditRecordEventHandler = _RequestEditRecordEvent;
			_RequestEditRecordEventHandler requestEditRecordEventHandler2;
			do
			{
				requestEditRecordEventHandler2 = requestEditRecordEventHandler;
				_RequestEditRecordEventHandler remaining = (_RequestEditRecordEventHandler)Delegate.Remove((Delegate?)(object)requestEditRecordEventHandler2, (Delegate?)(object)value);
				requestEditRecordEventHandler = Interlocked.CompareExchange(ref _RequestEditRecordEvent, remaining, requestEditRecordEventHandler2);
			}
			while ((object)requestEditRecordEventHandler != requestEditRecordEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Print with the current record key, which may be empty.
	/// </summary>
	internal event _RequestPrintReportsEventHandler _RequestPrintReports
	{
		add
		{
			_RequestPrintReportsEventHandler requestPrintReportsEventHandler = _RequestPrintReportsEvent;
			_RequestPrintReportsEventHandler requestPrintReportsEventHandler2;
			do
			{
				requestPrintReportsEventHandler2 = requestPrintReportsEventHandler;
				_RequestPrintReportsEventHandler combined = (_RequestPrintReportsEventHandler)Delegate.Combine((Delegate?)(object)requestPrintReportsEventHandler2, (Delegate?)(object)value);
				requestPrintReportsEventHandler = Interlocked.CompareExchange(ref _RequestPrintReportsEvent, combined, requestPrintReportsEventHandler2);
			}
			while ((object)requestPrintReportsEventHandler != requestPrintReportsEventHandler2);
		}
		remove
		{
			_RequestPrintReportsEventHandler requestPrintReportsEventHandler = _RequestPrintReportsEvent;
			_RequestPrintReportsEventHandler requestPrintReportsEventHandler2;
			do
			{
				requestPrintReportsEventHandler2 = requestPrintReportsEventHandler;
				_RequestPrintReportsEventHandler remaining = (_RequestPrintReportsEventHandler)Delegate.Remove((Delegate?)(object)requestPrintReportsEventHandler2, (Delegate?)(object)value);
				requestPrintReportsEventHandler = Interlocked.CompareExchange(ref _RequestPrintReportsEvent, remaining, requestPrintReportsEventHandler2);
			}
			while ((object)requestPrintReportsEventHandler != requestPrintReportsEventHandler2);
		}
	}

	internal event _RequestOptionClickedEventHandler _RequestOptionClicked
	{
		add
		{
			_RequestOptionClickedEventHandler requestOptionClickedEventHandler = _RequestOptionClickedEvent;
			_RequestOptionClickedEventHandler requestOptionClickedEventHandler2;
			do
			{
				requestOptionClickedEventHandler2 = requestOptionClickedEventHandler;
				_RequestOptionClickedEventHandler combined = (_RequestOptionClickedEventHandler)Delegate.Combine((Delegate?)(object)requestOptionClickedEventHandler2, (Delegate?)(object)value);
				requestOptionClickedEventHandler = Interlocked.CompareExchange(ref _RequestOptionClickedEvent, combined, requestOptionClickedEventHandler2);
			}
			while ((object)requestOptionClickedEventHandler != requestOptionClickedEventHandler2);
		}
		remove
		{
			_RequestOptionClickedEventHandler requestOptionClickedEventHandler = _RequestOptionClickedEvent;
			_RequestOptionClickedEventHandler requestOptionClickedEventHandler2;
			do
			{
				requestOptionClickedEventHandler2 = requestOptionClickedEventHandler;
				_RequestOptionClickedEventHandler remaining = (_RequestOptionClickedEventHandler)Delegate.Remove((Delegate?)(object)requestOptionClickedEventHandler2, (Delegate?)(object)value);
				requestOptionClickedEventHandler = Interlocked.CompareExchange(ref _RequestOptionClickedEvent, remaining, requestOptionClickedEventHandler2);
			}
			while ((object)requestOptionClickedEventHandler != requestOptionClickedEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Save with the current _isNewRecord value.
	/// </summary>
	internal event _RequestSaveRecordEventHandler _RequestSaveRecord
	{
		add
		{
			_RequestSaveRecordEventHandler requestSaveRecordEventHandler = _RequestSaveRecordEvent;
			_RequestSaveRecordEventHandler requestSaveRecordEventHandler2;
			do
			{
				requestSaveRecordEventHandler2 = requestSaveRecordEventHandler;
				_RequestSaveRecordEventHandler combined = (_RequestSaveRecordEventHandler)Delegate.Combine((Delegate?)(object)requestSaveRecordEventHandler2, (Delegate?)(object)value);
				requestSaveRecordEventHandler = Interlocked.CompareExchange(ref _RequestSaveRecordEvent, combined, requestSaveRecordEventHandler2);
			}
			while ((object)requestSaveRecordEventHandler != requestSaveRecordEventHandler2);
		}
		remove
		{
			_RequestSaveRecordEventHandler requestSaveRecordEventHandler = _RequestSaveRecordEvent;
			_RequestSaveRecordEventHandler requestSaveRecordEventHandler2;
			do
			{
				requestSaveRecordEventHandler2 = requestSaveRecordEventHandler;
				_RequestSaveRecordEventHandler remaining = (_RequestSaveRecordEventHandler)Delegate.Remove((Delegate?)(object)requestSaveRecordEventHandler2, (Delegate?)(object)value);
				requestSaveRecordEventHandler = Interlocked.CompareExchange(ref _RequestSaveRecordEvent, remaining, requestSaveRecordEventHandler2);
			}
			while ((object)requestSaveRecordEventHandler != requestSaveRecordEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Save / Add New with the current _isNewRecord value.
	/// </summary>
	internal event _RequestSaveAddNewRecordEventHandler _RequestSaveAddNewRecord
	{
		add
		{
			_RequestSaveAddNewRecordEventHandler requestSaveAddNewRecordEventHandler = _RequestSaveAddNewRecordEvent;
			_RequestSaveAddNewRecordEventHandler requestSaveAddNewRecordEventHandler2;
			do
			{
				requestSaveAddNewRecordEventHandler2 = requestSaveAddNewRecordEventHandler;
				_RequestSaveAddNewRecordEventHandler combined = (_RequestSaveAddNewRecordEventHandler)Delegate.Combine((Delegate?)(object)requestSaveAddNewRecordEventHandler2, (Delegate?)(object)value);
				requestSaveAddNewRecordEventHandler = Interlocked.CompareExchange(ref _RequestSaveAddNewRecordEvent, combined, requestSaveAddNewRecordEventHandler2);
			}
			while ((object)requestSaveAddNewRecordEventHandler != requestSaveAddNewRecordEventHandler2);
		}
		remove
		{
			_RequestSaveAddNewRecordEventHandler requestSaveAddNewRecordEventHandler = _RequestSaveAddNewRecordEvent;
			_RequestSaveAddNewRecordEventHandler requestSaveAddNewRecordEventHandler2;
			do
			{
				requestSaveAddNewRecordEventHandler2 = requestSaveAddNewRecordEventHandler;
				_RequestSaveAddNewRecordEventHandler remaining = (_RequestSaveAddNewRecordEventHandler)Delegate.Remove((Delegate?)(object)requestSaveAddNewRecordEventHandler2, (Delegate?)(object)value);
				requestSaveAddNewRecordEventHandler = Interlocked.CompareExchange(ref _RequestSaveAddNewRecordEvent, remaining, requestSaveAddNewRecordEventHandler2);
			}
			while ((object)requestSaveAddNewRecordEventHandler != requestSaveAddNewRecordEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Search with no arguments.
	/// </summary>
	internal event _RequestTextSearchByTableEventHandler _RequestTextSearchByTable
	{
		add
		{
			_RequestTextSearchByTableEventHandler requestTextSearchByTableEventHandler = _RequestTextSearchByTableEvent;
			_RequestTextSearchByTableEventHandler requestTextSearchByTableEventHandler2;
			do
			{
				requestTextSearchByTableEventHandler2 = requestTextSearchByTableEventHandler;
				_RequestTextSearchByTableEventHandler combined = (_RequestTextSearchByTableEventHandler)Delegate.Combine((Delegate?)(object)requestTextSearchByTableEventHandler2, (Delegate?)(object)value);
				requestTextSearchByTableEventHandler = Interlocked.CompareExchange(ref _RequestTextSearchByTableEvent, combined, requestTextSearchByTableEventHandler2);
			}
			while ((object)requestTextSearchByTableEventHandler != requestTextSearchByTableEventHandler2);
		}
		remove
		{
			_RequestTextSearchByTableEventHandler requestTextSearchByTableEventHandler = _RequestTextSearchByTableEvent;
			_RequestTextSearchByTableEventHandler requestTextSearchByTableEventHandler2;
			do
			{
				requestTextSearchByTableEventHandler2 = requestTextSearchByTableEventHandler;
				_RequestTextSearchByTableEventHandler remaining = (_RequestTextSearchByTableEventHandler)Delegate.Remove((Delegate?)(object)requestTextSearchByTableEventHandler2, (Delegate?)(object)value);
				requestTextSearchByTableEventHandler = Interlocked.CompareExchange(ref _RequestTextSearchByTableEvent, remaining, requestTextSearchByTableEventHandler2);
			}
			while ((object)requestTextSearchByTableEventHandler != requestTextSearchByTableEventHandler2);
		}
	}

	/// <summary>
	/// Raised by De-Duplicate Records with the navigator filter.
	/// </summary>
	internal event _RequestDeduplicateTableEventHandler _RequestDeduplicateTable
	{
		add
		{
			_RequestDeduplicateTableEventHandler requestDeduplicateTableEventHandler = _RequestDeduplicateTableEvent;
			_RequestDeduplicateTableEventHandler requestDeduplicateTableEventHandler2;
			do
			{
				requestDeduplicateTableEventHandler2 = requestDeduplicateTableEventHandler;
				_RequestDeduplicateTableEventHandler combined = (_RequestDeduplicateTableEventHandler)Delegate.Combine((Delegate?)(object)requestDeduplicateTableEventHandler2, (Delegate?)(object)value);
				requestDeduplicateTableEventHandler = Interlocked.CompareExchange(ref _RequestDeduplicateTableEvent, combined, requestDeduplicateTableEventHandler2);
			}
			while ((object)requestDeduplicateTableEventHandler != requestDeduplicateTableEventHandler2);
		}
		remove
		{
			_RequestDeduplicateTableEventHandler requestDeduplicateTableEventHandler = _RequestDeduplicateTableEvent;
			_RequestDeduplicateTableEventHandler requestDeduplicateTableEventHandler2;
			do
			{
				requestDeduplicateTableEventHandler2 = requestDeduplicateTableEventHandler;
				_RequestDeduplicateTableEventHandler remaining = (_RequestDeduplicateTableEventHandler)Delegate.Remove((Delegate?)(object)requestDeduplicateTableEventHandler2, (Delegate?)(object)value);
				requestDeduplicateTableEventHandler = Interlocked.CompareExchange(ref _RequestDeduplicateTableEvent, remaining, requestDeduplicateTableEventHandler2);
			}
			while ((object)requestDeduplicateTableEventHandler != requestDeduplicateTableEventHandler2);
		}
	}

	/// <summary>
	/// Raised by both resave items; only the validation flag differs.
	/// </summary>
	internal event _RequestResaveTableEventHandler _RequestResaveTable
	{
		add
		{
			_RequestResaveTableEventHandler requestResaveTableEventHandler = _RequestResaveTableEvent;
			_RequestResaveTableEventHandler requestResaveTableEventHandler2;
			do
			{
				requestResaveTableEventHandler2 = requestResaveTableEventHandler;
				_RequestResaveTableEventHandler combined = (_RequestResaveTableEventHandler)Delegate.Combine((Delegate?)(object)requestResaveTableEventHandler2, (Delegate?)(object)value);
				requestResaveTableEventHandler = Interlocked.CompareExchange(ref _RequestResaveTableEvent, combined, requestResaveTableEventHandler2);
			}
			while ((object)requestResaveTableEventHandler != requestResaveTableEventHandler2);
		}
		remove
		{
			_RequestResaveTableEventHandler requestResaveTableEventHandler = _RequestResaveTableEvent;
			_RequestResaveTableEventHandler requestResaveTableEventHandler2;
			do
			{
				requestResaveTableEventHandler2 = requestResaveTableEventHandler;
				_RequestResaveTableEventHandler remaining = (_RequestResaveTableEventHandler)Delegate.Remove((Delegate?)(object)requestResaveTableEventHandler2, (Delegate?)(object)value);
				requestResaveTableEventHandler = Interlocked.CompareExchange(ref _RequestResaveTableEvent, remaining, requestResaveTableEventHandler2);
			}
			while ((object)requestResaveTableEventHandler != requestResaveTableEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Import Data with no arguments.
	/// </summary>
	internal event _RequestImportDataEventHandler _RequestImportData
	{
		add
		{
			_RequestImportDataEventHandler requestImportDataEventHandler = _RequestImportDataEvent;
			_RequestImportDataEventHandler requestImportDataEventHandler2;
			do
			{
				requestImportDataEventHandler2 = requestImportDataEventHandler;
				_RequestImportDataEventHandler combined = (_RequestImportDataEventHandler)Delegate.Combine((Delegate?)(object)requestImportDataEventHandler2, (Delegate?)(object)value);
				requestImportDataEventHandler = Interlocked.CompareExchange(ref _RequestImportDataEvent, combined, requestImportDataEventHandler2);
			}
			while ((object)requestImportDataEventHandler != requestImportDataEventHandler2);
		}
		remove
		{
			_RequestImportDataEventHandler requestImportDataEventHandler = _RequestImportDataEvent;
			_RequestImportDataEventHandler requestImportDataEventHandler2;
			do
			{
				requestImportDataEventHandler2 = requestImportDataEventHandler;
				_RequestImportDataEventHandler remaining = (_RequestImportDataEventHandler)Delegate.Remove((Delegate?)(object)requestImportDataEventHandler2, (Delegate?)(object)value);
				requestImportDataEventHandler = Interlocked.CompareExchange(ref _RequestImportDataEvent, remaining, requestImportDataEventHandler2);
			}
			while ((object)requestImportDataEventHandler != requestImportDataEventHandler2);
		}
	}

	/// <summary>
	/// Raised by the three export items with one of the three flags set.
	/// </summary>
	internal event _RequestExportDataEventHandler _RequestExportData
	{
		add
		{
			_RequestExportDataEventHandler requestExportDataEventHandler = _RequestExportDataEvent;
			_RequestExportDataEventHandler requestExportDataEventHandler2;
			do
			{
				requestExportDataEventHandler2 = requestExportDataEventHandler;
				_RequestExportDataEventHandler combined = (_RequestExportDataEventHandler)Delegate.Combine((Delegate?)(object)requestExportDataEventHandler2, (Delegate?)(object)value);
				requestExportDataEventHandler = Interlocked.CompareExchange(ref _RequestExportDataEvent, combined, requestExportDataEventHandler2);
			}
			while ((object)requestExportDataEventHandler != requestExportDataEventHandler2);
		}
		remove
		{
			_RequestExportDataEventHandler requestExportDataEventHandler = _RequestExportDataEvent;
			_RequestExportDataEventHandler requestExportDataEventHandler2;
			do
			{
				requestExportDataEventHandler2 = requestExportDataEventHandler;
				_RequestExportDataEventHandler remaining = (_RequestExportDataEventHandler)Delegate.Remove((Delegate?)(object)requestExportDataEventHandler2, (Delegate?)(object)value);
				requestExportDataEventHandler = Interlocked.CompareExchange(ref _RequestExportDataEvent, remaining, requestExportDataEventHandler2);
			}
			while ((object)requestExportDataEventHandler != requestExportDataEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Custom Navigator Colors.
	/// </summary>
	internal event _RequestUpdateListColorsEventHandler _RequestUpdateListColors
	{
		add
		{
			_RequestUpdateListColorsEventHandler requestUpdateListColorsEventHandler = _RequestUpdateListColorsEvent;
			_RequestUpdateListColorsEventHandler requestUpdateListColorsEventHandler2;
			do
			{
				requestUpdateListColorsEventHandler2 = requestUpdateListColorsEventHandler;
				_RequestUpdateListColorsEventHandler combined = (_RequestUpdateListColorsEventHandler)Delegate.Combine((Delegate?)(object)requestUpdateListColorsEventHandler2, (Delegate?)(object)value);
				requestUpdateListColorsEventHandler = Interlocked.CompareExchange(ref _RequestUpdateListColorsEvent, combined, requestUpdateListColorsEventHandler2);
			}
			while ((object)requestUpdateListColorsEventHandler != requestUpdateListColorsEventHandler2);
		}
		remove
		{
			_RequestUpdateListColorsEventHandler requestUpdateListColorsEventHandler = _RequestUpdateListColorsEvent;
			_RequestUpdateListColorsEventHandler requestUpdateListColorsEventHandler2;
			do
			{
				requestUpdateListColorsEventHandler2 = requestUpdateListColorsEventHandler;
				_RequestUpdateListColorsEventHandler remaining = (_RequestUpdateListColorsEventHandler)Delegate.Remove((Delegate?)(object)requestUpdateListColorsEventHandler2, (Delegate?)(object)value);
				requestUpdateListColorsEventHandler = Interlocked.CompareExchange(ref _RequestUpdateListColorsEvent, remaining, requestUpdateListColorsEventHandler2);
			}
			while ((object)requestUpdateListColorsEventHandler != requestUpdateListColorsEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Worksheet with the adjusted filter and the current key.
	/// </summary>
	internal event _RequestShowWorksheetEventHandler _RequestShowWorksheet
	{
		add
		{
			_RequestShowWorksheetEventHandler requestShowWorksheetEventHandler = _RequestShowWorksheetEvent;
			_RequestShowWorksheetEventHandler requestShowWorksheetEventHandler2;
			do
			{
				requestShowWorksheetEventHandler2 = requestShowWorksheetEventHandler;
				_RequestShowWorksheetEventHandler combined = (_RequestShowWorksheetEventHandler)Delegate.Combine((Delegate?)(object)requestShowWorksheetEventHandler2, (Delegate?)(object)value);
				requestShowWorksheetEventHandler = Interlocked.CompareExchange(ref _RequestShowWorksheetEvent, combined, requestShowWorksheetEventHandler2);
			}
			while ((object)requestShowWorksheetEventHandler != requestShowWorksheetEventHandler2);
		}
		remove
		{
			_RequestShowWorksheetEventHandler requestShowWorksheetEventHandler = _RequestShowWorksheetEvent;
			_RequestShowWorksheetEventHandler requestShowWorksheetEventHandler2;
			do
			{
				requestShowWorksheetEventHandler2 = requestShowWorksheetEventHandler;
				_RequestShowWorksheetEventHandler remaining = (_RequestShowWorksheetEventHandler)Delegate.Remove((Delegate?)(object)requestShowWorksheetEventHandler2, (Delegate?)(object)value);
				requestShowWorksheetEventHandler = Interlocked.CompareExchange(ref _RequestShowWorksheetEvent, remaining, requestShowWorksheetEventHandler2);
			}
			while ((object)requestShowWorksheetEventHandler != requestShowWorksheetEventHandler2);
		}
	}

	/// <summary>
	/// Raised by the stored-procedure rebuild item, which OpenPage shows only for SQL databases and
	/// admins.
	/// </summary>
	internal event _RequestRebuildNavigatorStoredProcEventHandler _RequestRebuildNavigatorStoredProc
	{
		add
		{
			_RequestRebuildNavigatorStoredProcEventHandler requestRebuildNavigatorStoredProcEventHandler = _RequestRebuildNavigatorStoredProcEvent;
			_RequestRebuildNavigatorStoredProcEventHandler requestRebuildNavigatorStoredProcEventHandler2;
			do
			{
				requestRebuildNavigatorStoredProcEventHandler2 = requestRebuildNavigatorStoredProcEventHandler;
				_RequestRebuildNavigatorStoredProcEventHandler combined = (_RequestRebuildNavigatorStoredProcEventHandler)Delegate.Combine((Delegate?)(object)requestRebuildNavigatorStoredProcEventHandler2, (Delegate?)(object)value);
				requestRebuildNavigatorStoredProcEventHandler = Interlocked.CompareExchange(ref _RequestRebuildNavigatorStoredProcEvent, combined, requestRebuildNavigatorStoredProcEventHandler2);
			}
			while ((object)requestRebuildNavigatorStoredProcEventHandler != requestRebuildNavigatorStoredProcEventHandler2);
		}
		remove
		{
			_RequestRebuildNavigatorStoredProcEventHandler requestRebuildNavigatorStoredProcEventHandler = _RequestRebuildNavigatorStoredProcEvent;
			_RequestRebuildNavigatorStoredProcEventHandler requestRebuildNavigatorStoredProcEventHandler2;
			do
			{
				requestRebuildNavigatorStoredProcEventHandler2 = requestRebuildNavigatorStoredProcEventHandler;
				_RequestRebuildNavigatorStoredProcEventHandler remaining = (_RequestRebuildNavigatorStoredProcEventHandler)Delegate.Remove((Delegate?)(object)requestRebuildNavigatorStoredProcEventHandler2, (Delegate?)(object)value);
				requestRebuildNavigatorStoredProcEventHandler = Interlocked.CompareExchange(ref _RequestRebuildNavigatorStoredProcEvent, remaining, requestRebuildNavigatorStoredProcEventHandler2);
			}
			while ((object)requestRebuildNavigatorStoredProcEventHandler != requestRebuildNavigatorStoredProcEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Update Field from Lookup Table, which OpenPage shows only to admins.
	/// </summary>
	internal event _RequestUpdateFieldFromLookupEventHandler _RequestUpdateFieldFromLookup
	{
		add
		{
			_RequestUpdateFieldFromLookupEventHandler requestUpdateFieldFromLookupEventHandler = _RequestUpdateFieldFromLookupEvent;
			_RequestUpdateFieldFromLookupEventHandler requestUpdateFieldFromLookupEventHandler2;
			do
			{
				requestUpdateFieldFromLookupEventHandler2 = requestUpdateFieldFromLookupEventHandler;
				_RequestUpdateFieldFromLookupEventHandler combined = (_RequestUpdateFieldFromLookupEventHandler)Delegate.Combine((Delegate?)(object)requestUpdateFieldFromLookupEventHandler2, (Delegate?)(object)value);
				requestUpdateFieldFromLookupEventHandler = Interlocked.CompareExchange(ref _RequestUpdateFieldFromLookupEvent, combined, requestUpdateFieldFromLookupEventHandler2);
			}
			while ((object)requestUpdateFieldFromLookupEventHandler != requestUpdateFieldFromLookupEventHandler2);
		}
		remove
		{
			_RequestUpdateFieldFromLookupEventHandler requestUpdateFieldFromLookupEventHandler = _RequestUpdateFieldFromLookupEvent;
			_RequestUpdateFieldFromLookupEventHandler requestUpdateFieldFromLookupEventHandler2;
			do
			{
				requestUpdateFieldFromLookupEventHandler2 = requestUpdateFieldFromLookupEventHandler;
				_RequestUpdateFieldFromLookupEventHandler remaining = (_RequestUpdateFieldFromLookupEventHandler)Delegate.Remove((Delegate?)(object)requestUpdateFieldFromLookupEventHandler2, (Delegate?)(object)value);
				requestUpdateFieldFromLookupEventHandler = Interlocked.CompareExchange(ref _RequestUpdateFieldFromLookupEvent, remaining, requestUpdateFieldFromLookupEventHandler2);
			}
			while ((object)requestUpdateFieldFromLookupEventHandler != requestUpdateFieldFromLookupEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Toggle Field Names before the local flag is flipped.
	/// </summary>
	internal event _RequestToggleFieldNamesEventHandler _RequestToggleFieldNames
	{
		add
		{
			_RequestToggleFieldNamesEventHandler requestToggleFieldNamesEventHandler = _RequestToggleFieldNamesEvent;
			_RequestToggleFieldNamesEventHandler requestToggleFieldNamesEventHandler2;
			do
			{
				requestToggleFieldNamesEventHandler2 = requestToggleFieldNamesEventHandler;
				_RequestToggleFieldNamesEventHandler combined = (_RequestToggleFieldNamesEventHandler)Delegate.Combine((Delegate?)(object)requestToggleFieldNamesEventHandler2, (Delegate?)(object)value);
				requestToggleFieldNamesEventHandler = Interlocked.CompareExchange(ref _RequestToggleFieldNamesEvent, combined, requestToggleFieldNamesEventHandler2);
			}
			while ((object)requestToggleFieldNamesEventHandler != requestToggleFieldNamesEventHandler2);
		}
		remove
		{
			_RequestToggleFieldNamesEventHandler requestToggleFieldNamesEventHandler = _RequestToggleFieldNamesEvent;
			_RequestToggleFieldNamesEventHandler requestToggleFieldNamesEventHandler2;
			do
			{
				requestToggleFieldNamesEventHandler2 = requestToggleFieldNamesEventHandler;
				_RequestToggleFieldNamesEventHandler remaining = (_RequestToggleFieldNamesEventHandler)Delegate.Remove((Delegate?)(object)requestToggleFieldNamesEventHandler2, (Delegate?)(object)value);
				requestToggleFieldNamesEventHandler = Interlocked.CompareExchange(ref _RequestToggleFieldNamesEvent, remaining, requestToggleFieldNamesEventHandler2);
			}
			while ((object)requestToggleFieldNamesEventHandler != requestToggleFieldNamesEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Set Storage Folder.
	/// </summary>
	internal event _RequestSetStorageFolderEventHandler _RequestSetStorageFolder
	{
		add
		{
			_RequestSetStorageFolderEventHandler requestSetStorageFolderEventHandler = _RequestSetStorageFolderEvent;
			_RequestSetStorageFolderEventHandler requestSetStorageFolderEventHandler2;
			do
			{
				requestSetStorageFolderEventHandler2 = requestSetStorageFolderEventHandler;
				_RequestSetStorageFolderEventHandler combined = (_RequestSetStorageFolderEventHandler)Delegate.Combine((Delegate?)(object)requestSetStorageFolderEventHandler2, (Delegate?)(object)value);
				requestSetStorageFolderEventHandler = Interlocked.CompareExchange(ref _RequestSetStorageFolderEvent, combined, requestSetStorageFolderEventHandler2);
			}
			while ((object)requestSetStorageFolderEventHandler != requestSetStorageFolderEventHandler2);
		}
		remove
		{
			_RequestSetStorageFolderEventHandler requestSetStorageFolderEventHandler = _RequestSetStorageFolderEvent;
			_RequestSetStorageFolderEventHandler requestSetStorageFolderEventHandler2;
			do
			{
				requestSetStorageFolderEventHandler2 = requestSetStorageFolderEventHandler;
				_RequestSetStorageFolderEventHandler remaining = (_RequestSetStorageFolderEventHandler)Delegate.Remove((Delegate?)(object)requestSetStorageFolderEventHandler2, (Delegate?)(object)value);
				requestSetStorageFolderEventHandler = Interlocked.CompareExchange(ref _RequestSetStorageFolderEvent, remaining, requestSetStorageFolderEventHandler2);
			}
			while ((object)requestSetStorageFolderEventHandler != requestSetStorageFolderEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Custom Field Color.
	/// </summary>
	internal event _RequestCustomColorFieldsEventHandler _RequestCustomColorFields
	{
		add
		{
			_RequestCustomColorFieldsEventHandler requestCustomColorFieldsEventHandler = _RequestCustomColorFieldsEvent;
			_RequestCustomColorFieldsEventHandler requestCustomColorFieldsEventHandler2;
			do
			{
				requestCustomColorFieldsEventHandler2 = requestCustomColorFieldsEventHandler;
				_RequestCustomColorFieldsEventHandler combined = (_RequestCustomColorFieldsEventHandler)Delegate.Combine((Delegate?)(object)requestCustomColorFieldsEventHandler2, (Delegate?)(object)value);
				requestCustomColorFieldsEventHandler = Interlocked.CompareExchange(ref _RequestCustomColorFieldsEvent, combined, requestCustomColorFieldsEventHandler2);
			}
			while ((object)requestCustomColorFieldsEventHandler != requestCustomColorFieldsEventHandler2);
		}
		remove
		{
			_RequestCustomColorFieldsEventHandler requestCustomColorFieldsEventHandler = _RequestCustomColorFieldsEvent;
			_RequestCustomColorFieldsEventHandler requestCustomColorFieldsEventHandler2;
			do
			{
				requestCustomColorFieldsEventHandler2 = requestCustomColorFieldsEventHandler;
				_RequestCustomColorFieldsEventHandler remaining = (_RequestCustomColorFieldsEventHandler)Delegate.Remove((Delegate?)(object)requestCustomColorFieldsEventHandler2, (Delegate?)(object)value);
				requestCustomColorFieldsEventHandler = Interlocked.CompareExchange(ref _RequestCustomColorFieldsEvent, remaining, requestCustomColorFieldsEventHandler2);
			}
			while ((object)requestCustomColorFieldsEventHandler != requestCustomColorFieldsEventHandler2);
		}
	}

	/// <summary>
	/// Raised by Toggle Tabs.
	/// </summary>
	internal event _RequestToggleDisplayParentOnTabEventHandler _RequestToggleDisplayParentOnTab
	{
		add
		{
			_RequestToggleDisplayParentOnTabEventHandler requestToggleDisplayParentOnTabEventHandler = _RequestToggleDisplayParentOnTabEvent;
			_RequestToggleDisplayParentOnTabEventHandler requestToggleDisplayParentOnTabEventHandler2;
			do
			{
				requestToggleDisplayParentOnTabEventHandler2 = requestToggleDisplayParentOnTabEventHandler;
				_RequestToggleDisplayParentOnTabEventHandler combined = (_RequestToggleDisplayParentOnTabEventHandler)Delegate.Combine((Delegate?)(object)requestToggleDisplayParentOnTabEventHandler2, (Delegate?)(object)value);
				requestToggleDisplayParentOnTabEventHandler = Interlocked.CompareExchange(ref _RequestToggleDisplayParentOnTabEvent, combined, requestToggleDisplayParentOnTabEventHandler2);
			}
			while ((object)requestToggleDisplayParentOnTabEventHandler != requestToggleDisplayParentOnTabEventHandler2);
		}
		remove
		{
			_RequestToggleDisplayParentOnTabEventHandler requestToggleDisplayParentOnTabEventHandler = _RequestToggleDisplayParentOnTabEvent;
			_RequestToggleDisplayParentOnTabEventHandler requestToggleDisplayParentOnTabEventHandler2;
			do
			{
				requestToggleDisplayParentOnTabEventHandler2 = requestToggleDisplayParentOnTabEventHandler;
				_RequestToggleDisplayParentOnTabEventHandler remaining = (_RequestToggleDisplayParentOnTabEventHandler)Delegate.Remove((Delegate?)(object)requestToggleDisplayParentOnTabEventHandler2, (Delegate?)(object)value);
				requestToggleDisplayParentOnTabEventHandler = Interlocked.CompareExchange(ref _RequestToggleDisplayParentOnTabEvent, remaining, requestToggleDisplayParentOnTabEventHandler2);
			}
			while ((object)requestToggleDisplayParentOnTabEventHandler != requestToggleDisplayParentOnTabEventHandler2);
		}
	}

	/// <summary>
	/// Hooks the form-level events, sets the defaults and then builds the controls. Because the
	/// user flags start true, a SetPageMode call before OpenPage would enable every editing button.
	/// </summary>
	public fPage()
	{
		((Form)this).Activated += Me_Activated;
		((Form)this).Paint += PaintBackground;
		((Form)this).ResizeEnd += Me_ResizeEnd;
		((Control)this).VisibleChanged += fPage_VisibleChanged;
		_tableName = "";
		_sectionKey = "";
		_isClosing = false;
		_caption = "";
		_isLoaded = false;
		_floatDlg = false;
		// Default splitter distance in pixels, used when no distance is saved for the table.
		_defaultSplitter = 225;
		_lastSplitter = 0;
		_isNewRecord = false;
		_userIsAdmin = true;
		_userIsEditor = true;
		_myWindowState = FormWindowState.Normal;
		_isShowingFieldNames = false;
		_currentRecordKey = "";
		_currentNavFilter = "";
		_minimumWidth = 0;
		_hasChildWorksheets = false;
		// Goes through the property, which stores null and attaches no Paint handler.
		_tabCtrl = null;
		_nextTabPage = 0;
		_enableGradiant = true;
		// Silver to white is the gradient until OpenPage loads the table's own color.
		_backcolorDark = Color.Silver;
		_backcolorLight = Color.White;
		// Created once here and applied to the form in OpenPage.
		_defaultFont = new Font("Arial", 9f, FontStyle.Regular);
		// The property assignments inside InitializeComponent attach the click and splitter
		// handlers as each control is stored.
		InitializeComponent();
	}

	/// <summary>
	/// Disposes the component container, which holds both context menus, and lets the base form
	/// dispose its controls even if that step throws.
	/// </summary>
	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Builds the layout: a 25-pixel toolbar at the top, the split container from y 25 anchored on
	/// all sides, and a status strip at y 139 in a 449 by 161 client area. mnuUtils gets 27 items
	/// and mnuAttach 6; the toolbar holds 28 items in display order, with Delete placed after
	/// Attach. The 98-pixel splitter set here is replaced by OpenPage and then by the saved value.
	/// Layout is suspended during the build and resumed at the end, so sizes are applied once.
	/// </summary>
	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fPage));
		this.components = new System.ComponentModel.Container();
		this.mnuAttach = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.miAttachOpen = new System.Windows.Forms.ToolStripMenuItem();
		this.sepAttachX = new System.Windows.Forms.ToolStripSeparator();
		this.miAttachOutlookMsgs = new System.Windows.Forms.ToolStripMenuItem();
		this.miAttachText = new System.Windows.Forms.ToolStripMenuItem();
		this.miAttachFiles = new System.Windows.Forms.ToolStripMenuItem();
		this.miAttachImage = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuUtils = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
		this.miResave = new System.Windows.Forms.ToolStripMenuItem();
		this.miResaveValidate = new System.Windows.Forms.ToolStripMenuItem();
		this.sepDeDup = new System.Windows.Forms.ToolStripSeparator();
		this.miDeduplicate = new System.Windows.Forms.ToolStripMenuItem();
		this.miLinkOrphans = new System.Windows.Forms.ToolStripMenuItem();
		this.sepImport = new System.Windows.Forms.ToolStripSeparator();
		this.miImport = new System.Windows.Forms.ToolStripMenuItem();
		this.sepExport = new System.Windows.Forms.ToolStripSeparator();
		this.miExport = new System.Windows.Forms.ToolStripMenuItem();
		this.miExportDisplayed = new System.Windows.Forms.ToolStripMenuItem();
		this.miExportRecord = new System.Windows.Forms.ToolStripMenuItem();
		this.sepTemplates = new System.Windows.Forms.ToolStripSeparator();
		this.miCustomColor = new System.Windows.Forms.ToolStripMenuItem();
		this.miDefaultColor = new System.Windows.Forms.ToolStripMenuItem();
		this.miColorFields = new System.Windows.Forms.ToolStripMenuItem();
		this.miNavColors = new System.Windows.Forms.ToolStripMenuItem();
		this.sepNavColors = new System.Windows.Forms.ToolStripSeparator();
		this.miToggleFieldNames = new System.Windows.Forms.ToolStripMenuItem();
		this.miToggleTabs = new System.Windows.Forms.ToolStripMenuItem();
		this.sepStProc = new System.Windows.Forms.ToolStripSeparator();
		this.miEmailSubject = new System.Windows.Forms.ToolStripMenuItem();
		this.miEmailDocName = new System.Windows.Forms.ToolStripMenuItem();
		this.sepEmail = new System.Windows.Forms.ToolStripSeparator();
		this.miStorageFolder = new System.Windows.Forms.ToolStripMenuItem();
		this.miSQLRebuildSP = new System.Windows.Forms.ToolStripMenuItem();
		this.miUpdateFieldByLkup = new System.Windows.Forms.ToolStripMenuItem();
		this.split1 = new System.Windows.Forms.SplitContainer();
		this.btnClose = new System.Windows.Forms.ToolStripButton();
		this.sepNew = new System.Windows.Forms.ToolStripSeparator();
		this.btnNew = new System.Windows.Forms.ToolStripButton();
		this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
		this.btnEdit = new System.Windows.Forms.ToolStripButton();
		this.sepSave = new System.Windows.Forms.ToolStripSeparator();
		this.btnSave = new System.Windows.Forms.ToolStripButton();
		this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
		this.btnCancel = new System.Windows.Forms.ToolStripButton();
		this.sepCopy = new System.Windows.Forms.ToolStripSeparator();
		this.btnCopy = new System.Windows.Forms.ToolStripButton();
		this.sepDelete = new System.Windows.Forms.ToolStripSeparator();
		this.btnDelete = new System.Windows.Forms.ToolStripButton();
		this.sepNav = new System.Windows.Forms.ToolStripSeparator();
		this.btnNavHide = new System.Windows.Forms.ToolStripButton();
		this.btnNavShow = new System.Windows.Forms.ToolStripButton();
		this.sepUtils = new System.Windows.Forms.ToolStripSeparator();
		this.btnUtilities = new System.Windows.Forms.ToolStripButton();
		this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
		this.btnSearch = new System.Windows.Forms.ToolStripButton();
		this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
		this.btnPrint = new System.Windows.Forms.ToolStripButton();
		this.sepAttach = new System.Windows.Forms.ToolStripSeparator();
		this.btnAttach = new System.Windows.Forms.ToolStripButton();
		this.sepSheet = new System.Windows.Forms.ToolStripSeparator();
		this.btnSheet = new System.Windows.Forms.ToolStripButton();
		this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
		this.sepSaveNew = new System.Windows.Forms.ToolStripSeparator();
		this.btnSaveNew = new System.Windows.Forms.ToolStripButton();
		this.statBar = new System.Windows.Forms.StatusStrip();
		this.lblEditInfo = new System.Windows.Forms.ToolStripStatusLabel();
		this.lblConnection = new System.Windows.Forms.ToolStripStatusLabel();
		this.mnuAttach.SuspendLayout();
		this.mnuUtils.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
		this.split1.SuspendLayout();
		this.ToolStrip1.SuspendLayout();
		this.statBar.SuspendLayout();
		base.SuspendLayout();
		this.mnuAttach.Font = new System.Drawing.Font("Arial", 9f);
		this.mnuAttach.Items.AddRange(new System.Windows.Forms.ToolStripItem[6] { this.miAttachOpen, this.sepAttachX, this.miAttachOutlookMsgs, this.miAttachText, this.miAttachFiles, this.miAttachImage });
		this.mnuAttach.Name = "mnuAttach";
		this.mnuAttach.ShowImageMargin = false;
		this.mnuAttach.Size = new System.Drawing.Size(206, 120);
		this.miAttachOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miAttachOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.miAttachOpen.Name = "miAttachOpen";
		this.miAttachOpen.Size = new System.Drawing.Size(205, 22);
		this.miAttachOpen.Text = "Open Attachments";
		this.sepAttachX.Name = "sepAttachX";
		this.sepAttachX.Size = new System.Drawing.Size(202, 6);
		this.miAttachOutlookMsgs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miAttachOutlookMsgs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.miAttachOutlookMsgs.Name = "miAttachOutlookMsgs";
		this.miAttachOutlookMsgs.Size = new System.Drawing.Size(205, 22);
		this.miAttachOutlookMsgs.Text = "Attach Outlook Message(s)";
		this.miAttachText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miAttachText.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.miAttachText.Name = "miAttachText";
		this.miAttachText.Size = new System.Drawing.Size(205, 22);
		this.miAttachText.Text = "Attach Text from Clipboard";
		this.miAttachFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miAttachFiles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.miAttachFiles.Name = "miAttachFiles";
		this.miAttachFiles.Size = new System.Drawing.Size(205, 22);
		this.miAttachFiles.Text = "Attach File(s) from Clipboard";
		this.miAttachImage.Name = "miAttachImage";
		this.miAttachImage.Size = new System.Drawing.Size(205, 22);
		this.miAttachImage.Text = "Attach Image from Clipboard";
		this.mnuUtils.AccessibleDescription = "";
		this.mnuUtils.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.mnuUtils.Items.AddRange(new System.Windows.Forms.ToolStripItem[27] { this.miRefresh, this.miResave, this.miResaveValidate, this.sepDeDup, this.miDeduplicate, this.miLinkOrphans, this.sepImport, this.miImport, this.sepExport, this.miExport, this.miExportDisplayed, this.miExportRecord, this.sepTemplates, this.miCustomColor, this.miDefaultColor, this.miColorFields, this.miNavColors, this.sepNavColors, this.miToggleFieldNames, this.miToggleTabs, this.sepStProc, this.miEmailSubject, this.miEmailDocName, this.sepEmail, this.miStorageFolder, this.miSQLRebuildSP, this.miUpdateFieldByLkup });
		this.mnuUtils.Name = "mnuUtils";
		this.mnuUtils.ShowImageMargin = false;
		this.mnuUtils.Size = new System.Drawing.Size(257, 486);
		this.miRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miRefresh.Name = "miRefresh";
		this.miRefresh.Size = new System.Drawing.Size(256, 22);
		this.miRefresh.Tag = "x";
		this.miRefresh.Text = "Reload Data";
		this.miResave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miResave.Name = "miResave";
		this.miResave.Size = new System.Drawing.Size(256, 22);
		this.miResave.Tag = "x";
		this.miResave.Text = "Resave Records";
		this.miResaveValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miResaveValidate.Name = "miResaveValidate";
		this.miResaveValidate.Size = new System.Drawing.Size(256, 22);
		this.miResaveValidate.Tag = "x";
		this.miResaveValidate.Text = "Resave Records (with Validation)";
		this.sepDeDup.Name = "sepDeDup";
		this.sepDeDup.Size = new System.Drawing.Size(253, 6);
		this.miDeduplicate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miDeduplicate.Name = "miDeduplicate";
		this.miDeduplicate.Size = new System.Drawing.Size(256, 22);
		this.miDeduplicate.Tag = "x";
		this.miDeduplicate.Text = "De-Duplicate Records";
		this.miLinkOrphans.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miLinkOrphans.Name = "miLinkOrphans";
		this.miLinkOrphans.Size = new System.Drawing.Size(256, 22);
		this.miLinkOrphans.Tag = "x";
		this.miLinkOrphans.Text = "Cleanup Link Orphans";
		this.sepImport.Name = "sepImport";
		this.sepImport.Size = new System.Drawing.Size(253, 6);
		this.miImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miImport.Name = "miImport";
		this.miImport.Size = new System.Drawing.Size(256, 22);
		this.miImport.Tag = "x";
		this.miImport.Text = "Import Data";
		this.sepExport.Name = "sepExport";
		this.sepExport.Size = new System.Drawing.Size(253, 6);
		this.miExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miExport.Name = "miExport";
		this.miExport.Size = new System.Drawing.Size(256, 22);
		this.miExport.Tag = "x";
		this.miExport.Text = "Export All Data";
		this.miExportDisplayed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miExportDisplayed.Name = "miExportDisplayed";
		this.miExportDisplayed.Size = new System.Drawing.Size(256, 22);
		this.miExportDisplayed.Tag = "x";
		this.miExportDisplayed.Text = "Export Displayed Records";
		this.miExportRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miExportRecord.Name = "miExportRecord";
		this.miExportRecord.Size = new System.Drawing.Size(256, 22);
		this.miExportRecord.Tag = "x";
		this.miExportRecord.Text = "Export Selected Record";
		this.sepTemplates.Name = "sepTemplates";
		this.sepTemplates.Size = new System.Drawing.Size(253, 6);
		this.miCustomColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miCustomColor.Name = "miCustomColor";
		this.miCustomColor.Size = new System.Drawing.Size(256, 22);
		this.miCustomColor.Text = "Custom Form Color";
		this.miDefaultColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miDefaultColor.Name = "miDefaultColor";
		this.miDefaultColor.Size = new System.Drawing.Size(256, 22);
		this.miDefaultColor.Text = "Default Form Color (Reset)";
		this.miColorFields.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.miColorFields.Name = "miColorFields";
		this.miColorFields.Size = new System.Drawing.Size(256, 22);
		this.miColorFields.Text = "Custom Field Color";
		this.miNavColors.Name = "miNavColors";
		this.miNavColors.Size = new System.Drawing.Size(256, 22);
		this.miNavColors.Text = "Custom Navigator Colors";
		this.sepNavColors.Name = "sepNavColors";
		this.sepNavColors.Size = new System.Drawing.Size(253, 6);
		this.miToggleFieldNames.Name = "miToggleFieldNames";
		this.miToggleFieldNames.Size = new System.Drawing.Size(256, 22);
		this.miToggleFieldNames.Text = "Toggle Field Names";
		this.miToggleTabs.Name = "miToggleTabs";
		this.miToggleTabs.Size = new System.Drawing.Size(256, 22);
		this.miToggleTabs.Text = "Toggle Tabs";
		this.sepStProc.Name = "sepStProc";
		this.sepStProc.Size = new System.Drawing.Size(253, 6);
		this.miEmailSubject.Name = "miEmailSubject";
		this.miEmailSubject.Size = new System.Drawing.Size(256, 22);
		this.miEmailSubject.Text = "Edit Email Subject Template";
		this.miEmailDocName.Name = "miEmailDocName";
		this.miEmailDocName.Size = new System.Drawing.Size(256, 22);
		this.miEmailDocName.Text = "Edit Email Document Name Template";
		this.sepEmail.Name = "sepEmail";
		this.sepEmail.Size = new System.Drawing.Size(253, 6);
		this.miStorageFolder.Name = "miStorageFolder";
		this.miStorageFolder.Size = new System.Drawing.Size(256, 22);
		this.miStorageFolder.Text = "Set Storage Folder";
		this.miSQLRebuildSP.Name = "miSQLRebuildSP";
		this.miSQLRebuildSP.Size = new System.Drawing.Size(256, 22);
		this.miSQLRebuildSP.Text = "Rebuild Navigator Stored Proc";
		this.miUpdateFieldByLkup.Name = "miUpdateFieldByLkup";
		this.miUpdateFieldByLkup.Size = new System.Drawing.Size(256, 22);
		this.miUpdateFieldByLkup.Text = "Update Field from Lookup Table";
		this.split1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.split1.BackColor = System.Drawing.Color.Transparent;
		this.split1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.split1.Location = new System.Drawing.Point(0, 25);
		this.split1.Name = "split1";
		this.split1.Panel1.BackColor = System.Drawing.Color.Transparent;
		this.split1.Panel2.AutoScroll = true;
		this.split1.Panel2.BackColor = System.Drawing.Color.Transparent;
		this.split1.Size = new System.Drawing.Size(449, 111);
		this.split1.SplitterDistance = 98;
		this.split1.TabIndex = 2;
		this.btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
		this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new System.Drawing.Size(60, 22);
		this.btnClose.Text = "Close";
		this.sepNew.Name = "sepNew";
		this.sepNew.Size = new System.Drawing.Size(6, 25);
		this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnNew.Name = "btnNew";
		this.btnNew.Size = new System.Drawing.Size(36, 22);
		this.btnNew.Text = "New";
		this.sepEdit.Name = "sepEdit";
		this.sepEdit.Size = new System.Drawing.Size(6, 25);
		this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnEdit.Name = "btnEdit";
		this.btnEdit.Size = new System.Drawing.Size(32, 22);
		this.btnEdit.Text = "Edit";
		this.sepSave.Name = "sepSave";
		this.sepSave.Size = new System.Drawing.Size(6, 25);
		this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new System.Drawing.Size(38, 22);
		this.btnSave.Text = "Save";
		this.sepCancel.Name = "sepCancel";
		this.sepCancel.Size = new System.Drawing.Size(6, 25);
		this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(50, 22);
		this.btnCancel.Text = "Cancel";
		this.sepCopy.Name = "sepCopy";
		this.sepCopy.Size = new System.Drawing.Size(6, 25);
		this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnCopy.Name = "btnCopy";
		this.btnCopy.Size = new System.Drawing.Size(39, 22);
		this.btnCopy.Text = "Copy";
		this.btnCopy.ToolTipText = "Copy Current Record";
		this.sepDelete.Name = "sepDelete";
		this.sepDelete.Size = new System.Drawing.Size(6, 25);
		this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnDelete.Name = "btnDelete";
		this.btnDelete.Size = new System.Drawing.Size(47, 19);
		this.btnDelete.Text = "Delete";
		this.sepNav.Name = "sepNav";
		this.sepNav.Size = new System.Drawing.Size(6, 25);
		this.btnNavHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnNavHide.Image = (System.Drawing.Image)resources.GetObject("btnNavHide.Image");
		this.btnNavHide.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnNavHide.Name = "btnNavHide";
		this.btnNavHide.Size = new System.Drawing.Size(60, 19);
		this.btnNavHide.Text = "Hide List";
		this.btnNavShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnNavShow.Image = (System.Drawing.Image)resources.GetObject("btnNavShow.Image");
		this.btnNavShow.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnNavShow.Name = "btnNavShow";
		this.btnNavShow.Size = new System.Drawing.Size(65, 19);
		this.btnNavShow.Text = "Show List";
		this.sepUtils.Name = "sepUtils";
		this.sepUtils.Size = new System.Drawing.Size(6, 25);
		this.btnUtilities.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnUtilities.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnUtilities.Name = "btnUtilities";
		this.btnUtilities.Size = new System.Drawing.Size(52, 19);
		this.btnUtilities.Text = "Utilities";
		this.sepSearch.Name = "sepSearch";
		this.sepSearch.Size = new System.Drawing.Size(6, 25);
		this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnSearch.Name = "btnSearch";
		this.btnSearch.Size = new System.Drawing.Size(50, 19);
		this.btnSearch.Text = "Search";
		this.sepPrint.Name = "sepPrint";
		this.sepPrint.Size = new System.Drawing.Size(6, 25);
		this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnPrint.Name = "btnPrint";
		this.btnPrint.Size = new System.Drawing.Size(36, 19);
		this.btnPrint.Text = "Print";
		this.sepAttach.Name = "sepAttach";
		this.sepAttach.Size = new System.Drawing.Size(6, 25);
		this.btnAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnAttach.Name = "btnAttach";
		this.btnAttach.Size = new System.Drawing.Size(44, 19);
		this.btnAttach.Text = "Attach";
		this.sepSheet.Name = "sepSheet";
		this.sepSheet.Size = new System.Drawing.Size(6, 25);
		this.btnSheet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnSheet.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnSheet.Name = "btnSheet";
		this.btnSheet.Size = new System.Drawing.Size(70, 19);
		this.btnSheet.Text = "Worksheet";
		this.ToolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.ToolStrip1.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[28]
		{
			this.btnClose, this.sepNew, this.btnNew, this.sepEdit, this.btnEdit, this.sepSave, this.btnSave, this.sepCancel, this.btnCancel, this.sepSaveNew,
			this.btnSaveNew, this.sepCopy, this.btnCopy, this.sepNav, this.btnNavHide, this.btnNavShow, this.sepUtils, this.btnUtilities, this.sepSearch, this.btnSearch,
			this.sepPrint, this.btnPrint, this.sepAttach, this.btnAttach, this.sepDelete, this.btnDelete, this.sepSheet, this.btnSheet
		});
		this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
		this.ToolStrip1.Name = "ToolStrip1";
		this.ToolStrip1.Size = new System.Drawing.Size(449, 25);
		this.ToolStrip1.TabIndex = 0;
		this.ToolStrip1.Text = "ToolStrip1";
		this.sepSaveNew.Name = "sepSaveNew";
		this.sepSaveNew.Size = new System.Drawing.Size(6, 25);
		this.btnSaveNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.btnSaveNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.btnSaveNew.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.btnSaveNew.Name = "btnSaveNew";
		this.btnSaveNew.Size = new System.Drawing.Size(95, 22);
		this.btnSaveNew.Text = "Save / Add New";
		this.statBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[2] { this.lblEditInfo, this.lblConnection });
		this.statBar.Location = new System.Drawing.Point(0, 139);
		this.statBar.Name = "statBar";
		this.statBar.Size = new System.Drawing.Size(449, 22);
		this.statBar.TabIndex = 3;
		this.statBar.Text = "StatusStrip1";
		this.lblEditInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.lblEditInfo.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.lblEditInfo.Name = "lblEditInfo";
		this.lblEditInfo.Size = new System.Drawing.Size(63, 17);
		this.lblEditInfo.Text = "Editor Info";
		this.lblConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.lblConnection.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.lblConnection.Name = "lblConnection";
		this.lblConnection.Size = new System.Drawing.Size(371, 17);
		this.lblConnection.Spring = true;
		this.lblConnection.Text = "Connected To:";
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.ClientSize = new System.Drawing.Size(449, 161);
		base.Controls.Add(this.statBar);
		base.Controls.Add(this.split1);
		base.Controls.Add(this.ToolStrip1);
		base.DoubleBuffered = true;
		this.Font = new System.Drawing.Font("Arial", 9f);
		base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.MinimumSize = new System.Drawing.Size(465, 200);
		base.Name = "fPage";
		base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.mnuAttach.ResumeLayout(false);
		this.mnuUtils.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
		this.split1.ResumeLayout(false);
		this.ToolStrip1.ResumeLayout(false);
		this.ToolStrip1.PerformLayout();
		this.statBar.ResumeLayout(false);
		this.statBar.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// Prepares and shows the page for one table and returns true on success; any exception is
	/// logged and gives false. Order: store the table and caption, load the color and section key,
	/// work out user rights, hide, style, set the splitter and view mode, restore the location
	/// through gForms, widen if needed, then show. isDBSQL affects only the stored-procedure item
	/// and its separator.
	/// </summary>
	internal bool OpenPage(string dialogCaption, string tableName, string navigatorField, string filterFields, bool isDBSQL)
	{
		bool result = false;
		try
		{
			_tableName = tableName;
			_caption = dialogCaption;
			lblEditInfo.Text = "";
			// The status bar shows the database name held by mData.
			lblConnection.Text = mData.CurrentDatabase;
			_backcolorDark = gPrefs.PrefFormBackColorByTable(_tableName);
			// Built from the table name, so splitter and location preferences never mix between
			// tables.
			_sectionKey = "fPg" + _tableName;
			_userIsAdmin = gBase.UserIsAdmin();
			// Admins skip the per-table editor check and always count as editors.
			if (!_userIsAdmin)
			{
				_userIsEditor = gBase.UserIsEditor(_tableName);
			}
			else
			{
				_userIsEditor = true;
			}
			// The rebuild item needs both a SQL database and an admin; its separator shows when
			// either one holds.
			miSQLRebuildSP.Visible = isDBSQL & _userIsAdmin;
			sepStProc.Visible = isDBSQL | _userIsAdmin;
			miUpdateFieldByLkup.Visible = _userIsAdmin;
			// The form stays hidden during setup, and Show at the end makes it visible again.
			Hide();
			DoubleBuffered = true;
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.Font = _defaultFont;
			base.FormBorderStyle = FormBorderStyle.Sizable;
			base.Text = _caption;
			// Attach shows only when gBase._tblSysAttach is non-empty and differs from this table
			// by a case-sensitive compare. Example: with _tblSysAttach "Attach", a page for
			// "Attach" hides the button and a page for "Orders" shows it.
			btnAttach.Visible = Operators.CompareString(_tableName, gBase._tblSysAttach, TextCompare: false) != 0 & (gBase._tblSysAttach.Length > 0);
			mnuAttach.ShowImageMargin = false;
			mnuUtils.ShowImageMargin = false;
			split1.Panel1.BackColor = _backcolorLight;
			// Sets the 225 default here; fPage_VisibleChanged applies any saved distance once the
			// form becomes visible.
			split1.SplitterDistance = _defaultSplitter;
			btnNavHide.Visible = true;
			btnNavShow.Visible = false;
			// Starts in view mode, with hasData taking its default of true.
			SetPageMode(isEditMode: false);
			Form frm = this;
			// The saved location is restored before the width check, so the check sees the
			// restored size and state.
			gForms.LocateMe(ref frm, true, _sectionKey, false, false);
			// A non-maximized window is widened to the minimum width plus the navigator panel plus
			// 48, capped at the screen's working width. Example: minimum 465 and a 225-pixel panel
			// give 738; on a 1920-pixel screen a 600-wide form grows to 738, and with Left at 1300
			// the sum 2038 exceeds 1920, so the form is centered.
			if (WindowState != FormWindowState.Maximized)
			{
				int neededWidth = base.MinimumSize.Width;
				int width = MyProject.Computer.Screen.WorkingArea.Width;
				neededWidth = checked(neededWidth + split1.Panel1.Width + 48);
				if (neededWidth > width)
				{
					neededWidth = width;
				}
				if (base.Width < neededWidth)
				{
					base.Width = neededWidth;
					if (checked(Left + neededWidth) > width)
					{
						CenterToScreen();
					}
				}
			}
			// Show and bring forward first, then mark the form loaded so the Refresh draws the
			// gradient.
			Show();
			BringToFront();
			_isLoaded = true;
			Refresh();
			// Remembered for RestoreLocation.
			_myWindowState = WindowState;
			result = true;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			result = false;
			ProjectData.ClearProjectError();
		}
		return result;
	}

	/// <summary>
	/// Reapplies the window state captured by OpenPage; an error is recorded in ProjectData but not
	/// logged.
	/// </summary>
	internal void RestoreLocation()
	{
		try
		{
			ProjectData.ClearProjectError();
			WindowState = _myWindowState;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// Sets the closing flag first so the paint and resize handlers stop drawing during teardown,
	/// then closes.
	/// </summary>
	private void btnClose_Click(object sender, EventArgs e)
	{
		_isClosing = true;
		Close();
	}

	/// <summary>
	/// Tears down the tabs and saves the layout. Tab cleanup runs only after a child worksheet was
	/// added, so a tab control holding just the parent field tab is not disposed here. Errors are
	/// recorded in ProjectData and not logged.
	/// </summary>
	internal void CloseFormAndControls()
	{
		try
		{
			ProjectData.ClearProjectError();
			int pageIndex;
			// Each page's controls are removed from the page before the tab control is disposed,
			// so the worksheet and field controls are not disposed along with it.
			if (_hasChildWorksheets && _tabCtrl != null)
			{
				int lastPageIndex = checked(_tabCtrl.TabPages.Count - 1);
				pageIndex = 0;
				while (true)
				{
					int thisPage = pageIndex;
					int lastPage = lastPageIndex;
					if (thisPage > lastPage)
					{
						break;
					}
					IEnumerator controlEnum = _tabCtrl.TabPages[pageIndex].Controls.GetEnumerator();
					while (controlEnum.MoveNext())
					{
						Control tabPage = (Control)controlEnum.Current;
						_tabCtrl.TabPages[pageIndex].Controls.Remove(tabPage);
					}
					if (controlEnum is IDisposable)
					{
						(controlEnum as IDisposable).Dispose();
					}
					pageIndex = checked(pageIndex + 1);
				}
				_tabCtrl.Dispose();
				// Goes through the property, which also detaches TabPaintBackground from the
				// disposed control.
				_tabCtrl = null;
			}
			// Reset so a later InitChildWorksheet builds a fresh tab control starting at page 0.
			_nextTabPage = 0;
			_hasChildWorksheets = false;
			// If the splitter was never seen above 10 pixels while visible, the default is saved
			// instead of 0.
			if (_lastSplitter == 0)
			{
				_lastSplitter = _defaultSplitter;
			}
			gPrefs.UserPrefSave(_sectionKey, "SplitterSetting", Conversions.ToString(_lastSplitter), false);
			Form frm = this;
			// The window position is saved under the same section key OpenPage read it from.
			gForms.LocateMeSave(ref frm, _sectionKey);
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// TopMost follows _floatDlg on every activation.
	/// </summary>
	private void Me_Activated(object sender, EventArgs e)
	{
		base.TopMost = _floatDlg;
	}

	/// <summary>
	/// Switches the toolbar between view and edit mode. In edit mode only Save, Save / Add New and
	/// Cancel are enabled and drawn bold in green or red; in view mode the editing buttons need
	/// _userIsEditor and, except New, hasData. Example: a non-editor viewing an empty table gets
	/// only Close, Utilities and Worksheet. Errors are logged.
	/// </summary>
	internal void SetPageMode(bool isEditMode, bool hasData = true)
	{
		try
		{
			btnClose.Enabled = !isEditMode;
			btnNew.Enabled = !isEditMode && _userIsEditor;
			btnEdit.Enabled = !isEditMode && _userIsEditor && hasData;
			btnCopy.Enabled = !isEditMode && _userIsEditor && hasData;
			btnDelete.Enabled = !isEditMode && _userIsEditor && hasData;
			btnUtilities.Enabled = !isEditMode;
			btnSearch.Enabled = !isEditMode && hasData;
			btnPrint.Enabled = !isEditMode && hasData;
			btnAttach.Enabled = !isEditMode && hasData;
			btnSheet.Enabled = !isEditMode;
			btnCancel.Enabled = isEditMode;
			btnSave.Enabled = isEditMode;
			btnSaveNew.Enabled = isEditMode;
			// Base font and color come from Close, whose style this method never changes, so every
			// restyle starts from the same base.
			Font font = btnClose.Font;
			Color foreColor = btnClose.ForeColor;
			if (isEditMode)
			{
				btnCancel.ForeColor = Color.Red;
				btnCancel.Font = new Font(font, FontStyle.Bold);
				btnSave.ForeColor = Color.Green;
				btnSave.Font = new Font(font, FontStyle.Bold);
				btnSaveNew.ForeColor = Color.Green;
				btnSaveNew.Font = new Font(font, FontStyle.Bold);
				btnDelete.ForeColor = foreColor;
				btnDelete.Font = new Font(font, FontStyle.Regular);
				btnEdit.ForeColor = foreColor;
				btnEdit.Font = new Font(font, FontStyle.Regular);
				btnNew.ForeColor = foreColor;
				btnNew.Font = new Font(font, FontStyle.Regular);
			}
			else
			{
				btnCancel.ForeColor = foreColor;
				btnCancel.Font = new Font(font, FontStyle.Regular);
				btnSave.ForeColor = foreColor;
				btnSave.Font = new Font(font, FontStyle.Regular);
				btnSaveNew.ForeColor = foreColor;
				btnSaveNew.Font = new Font(font, FontStyle.Regular);
				// In view mode New, Edit and Delete are emphasised only when enabled; disabled
				// ones keep the style they already had.
				ToolStripButton newButton = btnNew;
				if (newButton.Enabled)
				{
					newButton.ForeColor = Color.Blue;
					newButton.Font = new Font(font, FontStyle.Bold);
				}
				newButton = null;
				ToolStripButton editButton = btnEdit;
				if (editButton.Enabled)
				{
					editButton.ForeColor = Color.Green;
					editButton.Font = new Font(font, FontStyle.Bold);
				}
				editButton = null;
				ToolStripButton deleteButton = btnDelete;
				if (deleteButton.Enabled)
				{
					deleteButton.ForeColor = Color.Red;
					deleteButton.Font = new Font(font, FontStyle.Bold);
				}
				deleteButton = null;
			}
			// Import, Resave and Dedupe follow editor rights regardless of mode; their menu opens
			// only from Utilities, which edit mode disables.
			miImport.Enabled = _userIsEditor;
			miResave.Enabled = _userIsEditor;
			miDeduplicate.Enabled = _userIsEditor;
			// Leaving edit mode clears the flag that New set.
			if (!isEditMode)
			{
				_isNewRecord = false;
			}
			// Child worksheets are disabled during editing and enabled again afterwards. Only
			// ctrlSheet controls are touched, so the field control on the first tab stays enabled.
			if (!_hasChildWorksheets || _tabCtrl == null)
			{
				return;
			}
			int pageIndex = 0;
			int lastPageIndex = checked(_tabCtrl.TabPages.Count - 1);
			IEnumerator controlEnum = null;
			pageIndex = 0;
			while (true)
			{
				int thisPage = pageIndex;
				int lastPage = lastPageIndex;
				if (thisPage > lastPage)
				{
					break;
				}
				try
				{
					// The enumerator is disposed in the finally block even if enabling a control
					// throws.
					controlEnum = _tabCtrl.TabPages[pageIndex].Controls.GetEnumerator();
					while (controlEnum.MoveNext())
					{
						Control current = (Control)controlEnum.Current;
						if (current is ctrlSheet)
						{
							current.Enabled = !isEditMode;
						}
					}
				}
				finally
				{
					if (controlEnum is IDisposable)
					{
						(controlEnum as IDisposable).Dispose();
					}
				}
				pageIndex = checked(pageIndex + 1);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// Raises the save request with whether the record came from New.
	/// </summary>
	private void btnSave_Click(object sender, EventArgs e)
	{
		if (this._RequestSaveRecordEvent != null)
		{
			this._RequestSaveRecordEvent(_isNewRecord);
		}
	}

	/// <summary>
	/// Same as Save, but raises the save-and-add-new request.
	/// </summary>
	private void btnSaveNew_Click(object sender, EventArgs e)
	{
		if (this._RequestSaveAddNewRecordEvent != null)
		{
			this._RequestSaveAddNewRecordEvent(_isNewRecord);
		}
	}

	/// <summary>
	/// Cancel changes no mode itself; it raises _RequestPageModeNone and leaves the mode change to
	/// the subscriber.
	/// </summary>
	private void btnCancel_Click(object sender, EventArgs e)
	{
		if (this._RequestPageModeNoneEvent != null)
		{
			this._RequestPageModeNoneEvent();
		}
	}

	/// <summary>
	/// Ignored while field names are shown. The new-record flag is set before raising, so the later
	/// save carries true; the key is empty because no record exists yet.
	/// </summary>
	private void btnNew_Click(object sender, EventArgs e)
	{
		if (!_isShowingFieldNames)
		{
			_isNewRecord = true;
			if (this._RequestEditRecordEvent != null)
			{
				this._RequestEditRecordEvent("", isNewRecord: true, copyRecord: false, deleteRecord: false);
			}
		}
	}

	/// <summary>
	/// Clears the new-record flag and asks to edit the current record.
	/// </summary>
	private void btnEdit_Click(object sender, EventArgs e)
	{
		if (!_isShowingFieldNames)
		{
			_isNewRecord = false;
			if (this._RequestEditRecordEvent != null)
			{
				this._RequestEditRecordEvent(_currentRecordKey, isNewRecord: false, copyRecord: false, deleteRecord: false);
			}
		}
	}

	/// <summary>
	/// Sends copyRecord true with isNewRecord false and leaves _isNewRecord unchanged.
	/// </summary>
	private void btnCopy_Click(object sender, EventArgs e)
	{
		if (!_isShowingFieldNames && this._RequestEditRecordEvent != null)
		{
			this._RequestEditRecordEvent(_currentRecordKey, isNewRecord: false, copyRecord: true, deleteRecord: false);
		}
	}

	/// <summary>
	/// Delete goes through the edit request with deleteRecord true; no confirmation is asked here.
	/// </summary>
	private void btnDelete_Click(object sender, EventArgs e)
	{
		if (!_isShowingFieldNames && this._RequestEditRecordEvent != null)
		{
			this._RequestEditRecordEvent(_currentRecordKey, isNewRecord: false, copyRecord: false, deleteRecord: true);
		}
	}

	private void miNavColors_Click(object sender, EventArgs e)
	{
		if (this._RequestUpdateListColorsEvent != null)
		{
			this._RequestUpdateListColorsEvent();
		}
	}

	/// <summary>
	/// Passes the current key, which may be empty.
	/// </summary>
	private void btnPrint_Click(object sender, EventArgs e)
	{
		if (this._RequestPrintReportsEvent != null)
		{
			this._RequestPrintReportsEvent(_currentRecordKey);
		}
	}

	private void btnSearch_Click(object sender, EventArgs e)
	{
		if (this._RequestTextSearchByTableEvent != null)
		{
			this._RequestTextSearchByTableEvent();
		}
	}

	/// <summary>
	/// The exact filter IsDeleted = 'No', compared case-sensitively, is sent as an empty string;
	/// any other filter, such as one that adds a second condition, passes through unchanged.
	/// </summary>
	private void btnSheet_Click(object sender, EventArgs e)
	{
		string navFilter = _currentNavFilter;
		if (Operators.CompareString(navFilter, "IsDeleted = 'No'", TextCompare: false) == 0)
		{
			navFilter = "";
		}
		if (this._RequestShowWorksheetEvent != null)
		{
			this._RequestShowWorksheetEvent(navFilter, _currentRecordKey);
		}
	}

	private void btnNavHide_Click(object sender, EventArgs e)
	{
		ShowHideNavigator(showNavigator: false);
	}

	private void btnNavShow_Click(object sender, EventArgs e)
	{
		ShowHideNavigator(showNavigator: true);
	}

	/// <summary>
	/// Collapses or restores the left panel and swaps which of Hide List and Show List is visible.
	/// Gradient painting is off while the panel changes and on again before a single Refresh
	/// repaints the form. Errors are recorded, not logged.
	/// </summary>
	private void ShowHideNavigator(bool showNavigator)
	{
		try
		{
			ProjectData.ClearProjectError();
			_enableGradiant = false;
			split1.Panel1Collapsed = !showNavigator;
			btnNavHide.Visible = showNavigator;
			btnNavShow.Visible = !showNavigator;
			_enableGradiant = true;
			Refresh();
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// Shows the given text in the status bar; OpenPage clears it.
	/// </summary>
	internal void ShowEditInfo(string editorInfo)
	{
		lblEditInfo.Text = editorInfo;
	}

	/// <summary>
	/// Drops the utilities menu directly below the Utilities button, using the button's bounds
	/// within the toolbar.
	/// </summary>
	private void btnUtils_Click(object sender, EventArgs e)
	{
		mnuUtils.Show(ToolStrip1, btnUtilities.Bounds.Left, btnUtilities.Bounds.Bottom);
	}

	/// <summary>
	/// Reverts to the global form color, stores an empty per-table value, repaints, and passes an
	/// empty color to every child worksheet tab.
	/// </summary>
	private void miDefaultColor_Click(object sender, EventArgs e)
	{
		_backcolorDark = gPrefs.PrefFormBackColor;
		gPrefs.PrefFormBackColorByTableSave(_tableName, "");
		Refresh();
		UpdateChildBackcolor("");
	}

	private void miColorFields_Click(object sender, EventArgs e)
	{
		if (this._RequestCustomColorFieldsEvent != null)
		{
			this._RequestCustomColorFieldsEvent();
		}
	}

	/// <summary>
	/// Opens a color dialog seeded with the current color and saves the choice per table as its
	/// ARGB integer in decimal text; opaque red is stored as -65536. It then repaints and pushes
	/// the same text to the child worksheets. Errors are logged.
	/// </summary>
	private void miCustomColor_Click(object sender, EventArgs e)
	{
		Color backcolorDark = _backcolorDark;
		try
		{
			_backcolorDark = gDialogs.ShowColorDialog(backcolorDark, true);
			gPrefs.PrefFormBackColorByTableSave(_tableName, _backcolorDark.ToArgb().ToString());
			Refresh();
			UpdateChildBackcolor(_backcolorDark.ToArgb().ToString());
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, false, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// For each tab page with a Tag, stores newColor as that child table's preference and calls
	/// UpdateBackColor on the page controls whose Tag equals the same name. The field tab has no
	/// page Tag and is skipped. The cast assumes every matching control is a ctrlSheet, as
	/// InitChildWorksheet sets it up.
	/// </summary>
	private void UpdateChildBackcolor(string newColor)
	{
		try
		{
			if (_tabCtrl == null)
			{
				return;
			}
			TabControl tabCtrl = _tabCtrl;
			IEnumerator pageEnum = null;
			try
			{
				pageEnum = tabCtrl.TabPages.GetEnumerator();
				while (pageEnum.MoveNext())
				{
					TabPage tabPage = (TabPage)pageEnum.Current;
					if (tabPage.Tag == null)
					{
						continue;
					}
					string childTable = tabPage.Tag.ToString();
					// The preference is saved per child table, so the worksheet keeps the color
					// when its table is opened on its own page.
					gPrefs.PrefFormBackColorByTableSave(childTable, newColor);
					IEnumerator controlEnum = null;
					try
					{
						controlEnum = tabPage.Controls.GetEnumerator();
						while (controlEnum.MoveNext())
						{
							Control control = (Control)controlEnum.Current;
							if (control.Tag != null && Operators.CompareString(control.Tag.ToString(), childTable, TextCompare: false) == 0)
							{
								((ctrlSheet)control).UpdateBackColor(newColor);
							}
						}
					}
					finally
					{
						if (controlEnum is IDisposable)
						{
							(controlEnum as IDisposable).Dispose();
						}
					}
				}
			}
			finally
			{
				if (pageEnum is IDisposable)
				{
					(pageEnum as IDisposable).Dispose();
				}
			}
			tabCtrl = null;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, false, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// Passes the current navigator filter to the dedupe request.
	/// </summary>
	private void miDeduplicate_Click(object sender, EventArgs e)
	{
		if (this._RequestDeduplicateTableEvent != null)
		{
			this._RequestDeduplicateTableEvent(_currentNavFilter);
		}
	}

	/// <summary>
	/// Asks for confirmation, then calls gBase directly for this table; no event is raised.
	/// </summary>
	private void miLinkOrphans_Click(object sender, EventArgs e)
	{
		if (MessageBox.Show("This utility will cleanup and/or remove Cross Links that no longer are associated with records in this table. Do you want to continue?", "Cleanup Link Orphans?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			gBase.CleanupLinkOrphans(_tableName);
		}
	}

	/// <summary>
	/// Export All sends empty filter and key strings with only exportAll set.
	/// </summary>
	private void miExport_Click(object sender, EventArgs e)
	{
		if (this._RequestExportDataEvent != null)
		{
			this._RequestExportDataEvent("", "", exportAll: true, exportDisplayed: false, exportRecord: false);
		}
	}

	/// <summary>
	/// Sends the navigator filter with only exportDisplayed set.
	/// </summary>
	private void miExportDisplayed_Click(object sender, EventArgs e)
	{
		if (this._RequestExportDataEvent != null)
		{
			this._RequestExportDataEvent(_currentNavFilter, "", exportAll: false, exportDisplayed: true, exportRecord: false);
		}
	}

	/// <summary>
	/// Sends the current key, possibly empty, with only exportRecord set.
	/// </summary>
	private void miExportRecord_Click(object sender, EventArgs e)
	{
		if (this._RequestExportDataEvent != null)
		{
			this._RequestExportDataEvent("", _currentRecordKey, exportAll: false, exportDisplayed: false, exportRecord: true);
		}
	}

	private void miImport_Click(object sender, EventArgs e)
	{
		if (this._RequestImportDataEvent != null)
		{
			this._RequestImportDataEvent();
		}
	}

	/// <summary>
	/// Reload Data asks the subscribers to reload the navigator list.
	/// </summary>
	private void miRefresh_Click(object sender, EventArgs e)
	{
		if (this._RequestLoadNavigatorEvent != null)
		{
			this._RequestLoadNavigatorEvent();
		}
	}

	/// <summary>
	/// Resave without validation over the records matched by the navigator filter.
	/// </summary>
	private void miResave_Click(object sender, EventArgs e)
	{
		if (this._RequestResaveTableEvent != null)
		{
			this._RequestResaveTableEvent(_currentNavFilter, useValidation: false);
		}
	}

	private void miResaveValidate_Click(object sender, EventArgs e)
	{
		if (this._RequestResaveTableEvent != null)
		{
			this._RequestResaveTableEvent(_currentNavFilter, useValidation: true);
		}
	}

	private void miSQLRebuildSP_Click(object sender, EventArgs e)
	{
		if (this._RequestRebuildNavigatorStoredProcEvent != null)
		{
			this._RequestRebuildNavigatorStoredProcEvent(promptUser: true);
		}
	}

	private void miStorageFolder_Click(object sender, EventArgs e)
	{
		if (this._RequestSetStorageFolderEvent != null)
		{
			this._RequestSetStorageFolderEvent();
		}
	}

	private void miUpdateFieldByLkup_Click(object sender, EventArgs e)
	{
		if (this._RequestUpdateFieldFromLookupEvent != null)
		{
			this._RequestUpdateFieldFromLookupEvent();
		}
	}

	/// <summary>
	/// The flag flips after the event is raised, so subscribers still see the old value of
	/// _isShowingFieldNames during the call. It flips even when no one subscribes.
	/// </summary>
	private void miToggleFieldNames_Click(object sender, EventArgs e)
	{
		if (this._RequestToggleFieldNamesEvent != null)
		{
			this._RequestToggleFieldNamesEvent();
		}
		_isShowingFieldNames = !_isShowingFieldNames;
	}

	/// <summary>
	/// With a current key, reads the record row and the table object, then passes the row with the
	/// table's field names and field types to the subject-template editor in gBase. An empty key, a
	/// missing row or a missing table object ends the method quietly; exceptions are logged.
	/// </summary>
	private void miEmailSubject_Click(object sender, EventArgs e)
	{
		try
		{
			if (_currentRecordKey.Length <= 0)
			{
				return;
			}
			DataRow recordRow = gBase.ReadDataRow(_tableName, _currentRecordKey, "", "");
			if (recordRow != null)
			{
				bool isLoaded = false;
				objTbl objTbl = gBase.ReferenceToTableObject(ref isLoaded, _tableName);
				if (objTbl != null)
				{
					gBase.ReportsEditEmailSubjectTemplate(ref recordRow, _tableName, objTbl._fldNames, objTbl._fldTypes);
				}
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// Same path as the subject template, ending in the file-name template editor.
	/// </summary>
	private void miEmailDocName_Click(object sender, EventArgs e)
	{
		try
		{
			if (_currentRecordKey.Length <= 0)
			{
				return;
			}
			DataRow recordRow = gBase.ReadDataRow(_tableName, _currentRecordKey, "", "");
			if (recordRow != null)
			{
				bool isLoaded = false;
				objTbl objTbl = gBase.ReferenceToTableObject(ref isLoaded, _tableName);
				if (objTbl != null)
				{
					gBase.ReportsEditEmailFileNameTemplate(ref recordRow, _tableName, objTbl._fldNames, objTbl._fldTypes);
				}
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	private void miToggleTabs_Click(object sender, EventArgs e)
	{
		if (this._RequestToggleDisplayParentOnTabEvent != null)
		{
			this._RequestToggleDisplayParentOnTabEvent();
		}
	}

	/// <summary>
	/// Opens the attachment menu directly below the Attach button.
	/// </summary>
	private void btnAttach_Click(object sender, EventArgs e)
	{
		mnuAttach.Show(ToolStrip1, btnAttach.Bounds.Left, btnAttach.Bounds.Bottom);
	}

	private void miAttachOpen_Click(object sender, EventArgs e)
	{
		ButtonClickAttach();
	}

	/// <summary>
	/// Shows the current record's attachments through gBase; an empty key does nothing.
	/// </summary>
	private void ButtonClickAttach()
	{
		try
		{
			if (_currentRecordKey.Length > 0)
			{
				gBase.AttachmentsShowByParentKey(_currentRecordKey, _tableName);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// Closes the menu first, then hands the current key and table to gBase; nothing happens with
	/// no key.
	/// </summary>
	private void miAttachOutlookMsgs_Click(object sender, EventArgs e)
	{
		try
		{
			mnuAttach.Close();
			if (_currentRecordKey.Length > 0)
			{
				gBase.AddAttachmentsFromOutlook(_currentRecordKey, _tableName, "", false);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// The three clipboard items differ only in the flags passed to gBase.PasteFromClipboard: text
	/// sets the first flag, image sets the last, and files sets neither. Each closes the menu first
	/// and skips an empty key.
	/// </summary>
	private void miAttachText_Click(object sender, EventArgs e)
	{
		try
		{
			mnuAttach.Close();
			if (_currentRecordKey.Length > 0)
			{
				gBase.PasteFromClipboard(true, false, _currentRecordKey, _tableName, false);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	private void miAttachFiles_Click(object sender, EventArgs e)
	{
		try
		{
			mnuAttach.Close();
			if (_currentRecordKey.Length > 0)
			{
				gBase.PasteFromClipboard(false, false, _currentRecordKey, _tableName, false);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	private void miAttachImage_Click(object sender, EventArgs e)
	{
		try
		{
			mnuAttach.Close();
			if (_currentRecordKey.Length > 0)
			{
				gBase.PasteFromClipboard(false, false, _currentRecordKey, _tableName, true);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// Puts the field editor on tab page 0, creating the tab control with that single page if there
	/// is none; the label falls back to the table name with underscores as spaces, so Order_Items
	/// becomes "Order Items". If a tab control already exists, the editor goes onto its existing
	/// page 0 and displayText is not used. _nextTabPage is set to 1. Returns false and logs on
	/// error.
	/// </summary>
	internal bool LoadParentControlOnTab(ref ctrlFlds cFlds, string tableName, string displayText)
	{
		bool result = true;
		try
		{
			if (displayText.Length == 0)
			{
				displayText = tableName.Replace("_", " ");
			}
			if (_tabCtrl == null)
			{
				_tabCtrl = new TabControl();
				split1.Panel2.Controls.Add(_tabCtrl);
				// DoubleBuffered is a non-public property on Control, so it is set through
				// reflection.
				_tabCtrl.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_tabCtrl, true, null);
				TabControl tabCtrl = _tabCtrl;
				tabCtrl.Top = 2;
				tabCtrl.Left = 2;
				// Sized 10 pixels inside the right panel and anchored on all sides so it follows
				// resizes.
				tabCtrl.Width = checked(split1.Panel2.Width - 10);
				tabCtrl.Height = checked(split1.Panel2.Height - 10);
				tabCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				tabCtrl.TabPages.Add(displayText);
				tabCtrl.Visible = true;
			}
			TabControl tabCtrl2 = _tabCtrl;
			tabCtrl2.TabPages[0].Controls.Add(cFlds);
			tabCtrl2.TabPages[0].BackColor = Color.Transparent;
			tabCtrl2.TabPages[0].AutoScroll = true;
			tabCtrl2.TabPages[0].AutoScrollMargin = new Size(10, 10);
			tabCtrl2.TabPages[0].GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tabCtrl2.TabPages[0], true, null);
			tabCtrl2 = null;
			ctrlFlds ctrlFlds = cFlds;
			// The field control keeps a fixed size anchored top-left, and the page scrolls it
			// through AutoScroll with a 10-pixel margin.
			ctrlFlds.Tag = "";
			ctrlFlds.Top = 2;
			ctrlFlds.Left = 2;
			ctrlFlds.Width = checked(_tabCtrl.TabPages[0].Width - 6);
			ctrlFlds.Height = checked(_tabCtrl.TabPages[0].Height - 6);
			ctrlFlds.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			ctrlFlds.Visible = true;
			// Child worksheets added after this start on the second page.
			_nextTabPage = 1;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			result = false;
			ProjectData.ClearProjectError();
		}
		return result;
	}

	/// <summary>
	/// Adds a child worksheet on the page at _nextTabPage, reusing and renaming an existing page
	/// there or appending a page keyed by its index, then advances the index. The page and sheet
	/// Tags get the child table name, which UpdateRecordCountOnTab and UpdateChildBackcolor match
	/// on; AccessibleDescription keeps the plain label for later count updates. Example: after a
	/// parent tab (_nextTabPage 1, one page), the first worksheet appends page "1" and leaves
	/// _nextTabPage at 2.
	/// </summary>
	internal bool InitChildWorksheet(ref ctrlSheet childSheet, int topPos, int leftPos, string childTblName, string displayText)
	{
		bool result = true;
		try
		{
			if (displayText.Length == 0)
			{
				displayText = childTblName.Replace("_", " ");
			}
			// A tab control created here has no field tab, so worksheets start at page 0. It is
			// placed at the given position and sized from the whole split container rather than
			// from the right panel.
			if (_tabCtrl == null)
			{
				_tabCtrl = new TabControl();
				split1.Panel2.Controls.Add(_tabCtrl);
				_nextTabPage = 0;
				_tabCtrl.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_tabCtrl, true, null);
				TabControl tabCtrl = _tabCtrl;
				tabCtrl.Top = topPos;
				tabCtrl.Left = leftPos;
				tabCtrl.Width = checked(split1.Width - 10);
				tabCtrl.Height = checked(split1.Height - 10);
				tabCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				tabCtrl.Visible = true;
			}
			// Append when the index is past the last page; otherwise reuse the page at that index.
			if (_nextTabPage > checked(_tabCtrl.TabPages.Count - 1))
			{
				_tabCtrl.TabPages.Add(_nextTabPage.ToString(), displayText);
			}
			else
			{
				_tabCtrl.TabPages[_nextTabPage].Text = displayText;
			}
			TabPage tabPage = _tabCtrl.TabPages[_nextTabPage];
			tabPage.Controls.Add(childSheet);
			tabPage.Tag = childTblName;
			tabPage.AccessibleDescription = displayText;
			ctrlSheet ctrlSheet = childSheet;
			ctrlSheet.Tag = childTblName;
			ctrlSheet.Top = 1;
			ctrlSheet.Left = 1;
			ctrlSheet.Width = checked(_tabCtrl.TabPages[_nextTabPage].Width - 6);
			ctrlSheet.Height = checked(_tabCtrl.TabPages[_nextTabPage].Height - 6);
			ctrlSheet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ctrlSheet.Visible = true;
			TabControl tabCtrl2 = _tabCtrl;
			tabCtrl2.TabPages[_nextTabPage].GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tabCtrl2.TabPages[_nextTabPage], true, null);
			tabCtrl2 = null;
			_nextTabPage = checked(_nextTabPage + 1);
			// From here on SetPageMode and CloseFormAndControls walk the tabs.
			_hasChildWorksheets = true;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			result = false;
			ProjectData.ClearProjectError();
		}
		return result;
	}

	/// <summary>
	/// Finds the first page whose Tag equals the child table name and sets its text to a base label
	/// plus the count in parentheses. The label comes from AccessibleDescription when set,
	/// otherwise from the current text with the trailing " (...)" cut off, and otherwise from the
	/// table name. Example: label "Order Items" with count "12" gives "Order Items (12)"; a later
	/// call with "13" rebuilds from the label, not from the old text.
	/// </summary>
	internal void UpdateRecordCountOnTab(string childTableName, string recordCount)
	{
		string tabLabel = "";
		int pageIndex = 0;
		try
		{
			if (_tabCtrl == null)
			{
				return;
			}
			TabControl tabCtrl = _tabCtrl;
			int lastPageIndex = checked(tabCtrl.TabPages.Count - 1);
			pageIndex = 0;
			while (true)
			{
				int thisPage = pageIndex;
				int lastPage = lastPageIndex;
				if (thisPage > lastPage)
				{
					break;
				}
				if (tabCtrl.TabPages[pageIndex].Tag != null && Operators.CompareString(tabCtrl.TabPages[pageIndex].Tag.ToString(), childTableName, TextCompare: false) == 0)
				{
					if (tabCtrl.TabPages[pageIndex].AccessibleDescription != null)
					{
						tabLabel = tabCtrl.TabPages[pageIndex].AccessibleDescription;
					}
					else
					{
						tabLabel = tabCtrl.TabPages[pageIndex].Text;
						if (tabLabel.Length > 0 && tabLabel.Contains("("))
						{
							// Cuts before the space that precedes the last "(": in "Notes (4)" the
							// "(" is at index 6, so Substring(0, 5) gives "Notes".
							tabLabel = tabLabel.Substring(0, checked(tabLabel.LastIndexOf("(") - 1)).Trim();
						}
					}
					if (tabLabel.Length == 0)
					{
						tabLabel = childTableName.Replace("_", " ");
					}
					// The count is used as given, so the caller formats it.
					tabCtrl.TabPages[pageIndex].Text = tabLabel + " (" + recordCount + ")";
					break;
				}
				pageIndex = checked(pageIndex + 1);
			}
			tabCtrl = null;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex, true, "");
			ProjectData.ClearProjectError();
		}
	}

	/// <summary>
	/// Fills the client area with a left-to-right gradient from the dark to the light color across
	/// the form width. It is skipped while closing, before the form is loaded, or while gradients
	/// are off. Errors are recorded, not logged.
	/// </summary>
	private void PaintBackground(object sender, PaintEventArgs e)
	{
		try
		{
			ProjectData.ClearProjectError();
			if (!_isClosing && _enableGradiant && _isLoaded)
			{
				e.Graphics.FillRectangle(new LinearGradientBrush(new Point(0, 0), new Point(Width, 0), _backcolorDark, _backcolorLight), base.ClientRectangle);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// Same gradient for the tab control, using its own width and client area.
	/// </summary>
	private void TabPaintBackground(object sender, PaintEventArgs e)
	{
		try
		{
			ProjectData.ClearProjectError();
			if (!_isClosing && _enableGradiant && _isLoaded)
			{
				e.Graphics.FillRectangle(new LinearGradientBrush(new Point(0, 0), new Point(_tabCtrl.Width, 0), _backcolorDark, _backcolorLight), _tabCtrl.ClientRectangle);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// Repaints once when a resize drag ends, under the same gates as painting.
	/// </summary>
	private void Me_ResizeEnd(object sender, EventArgs e)
	{
		try
		{
			ProjectData.ClearProjectError();
			if (!_isClosing && _enableGradiant && _isLoaded)
			{
				Refresh();
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// Every time the form becomes visible, reapplies the splitter distance saved under the section
	/// key, or the 225 default when none is stored.
	/// </summary>
	private void fPage_VisibleChanged(object sender, EventArgs e)
	{
		try
		{
			ProjectData.ClearProjectError();
			if (Visible)
			{
				string savedSplitter = gPrefs.UserPrefRead(_sectionKey, "SplitterSetting", false);
				if (savedSplitter.Length == 0)
				{
					savedSplitter = Conversions.ToString(_defaultSplitter);
				}
				// Applies the stored distance as saved. A saved 225 stays 225. A
				// stored value that is not a number throws, which is swallowed by the catch below.
				split1.SplitterDistance = Conversions.ToInteger(savedSplitter);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}

	/// <summary>
	/// Records the distance only while visible and above 10 pixels, so a near-zero distance is
	/// never saved. Dragging to 300 stores 300; dragging to 8 keeps the previous value.
	/// </summary>
	private void split1_SplitterMoved(object sender, SplitterEventArgs e)
	{
		try
		{
			ProjectData.ClearProjectError();
			if (Visible)
			{
				int splitterDistance = split1.SplitterDistance;
				if (splitterDistance > 10)
				{
					_lastSplitter = splitterDistance;
				}
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
		}
	}
}
