using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6;
internal partial class ctrlFlds : UserControl
{
	internal virtual ToolStripMenuItem miRefreshNew
	{
		get
		{
			return _miRefreshNew;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = miRefreshNew_Click;
			ToolStripMenuItem miRefreshNew = _miRefreshNew;
			if (miRefreshNew != null)
			{
				miRefreshNew.Click -= value2;
			}
			_miRefreshNew = value;
			miRefreshNew = _miRefreshNew;
			if (miRefreshNew != null)
			{
				miRefreshNew.Click += value2;
			}
		}
	}

	internal virtual ToolStripSeparator ToolStripSeparator1
	{
		get
		{
			return _ToolStripSeparator1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ToolStripSeparator1 = value;
		}
	}

	internal virtual ToolStripMenuItem miRefreshEdit
	{
		get
		{
			return _miRefreshEdit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = miRefreshEdit_Click;
			ToolStripMenuItem miRefreshEdit = _miRefreshEdit;
			if (miRefreshEdit != null)
			{
				miRefreshEdit.Click -= value2;
			}
			_miRefreshEdit = value;
			miRefreshEdit = _miRefreshEdit;
			if (miRefreshEdit != null)
			{
				miRefreshEdit.Click += value2;
			}
		}
	}

	internal virtual ContextMenuStrip mnuDefaults
	{
		get
		{
			return _mnuDefaults;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_mnuDefaults = value;
		}
	}

	internal virtual ToolStripMenuItem miDefaultSet
	{
		get
		{
			return _miDefaultSet;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = miDefaultSet_Click;
			ToolStripMenuItem miDefaultSet = _miDefaultSet;
			if (miDefaultSet != null)
			{
				miDefaultSet.Click -= value2;
			}
			_miDefaultSet = value;
			miDefaultSet = _miDefaultSet;
			if (miDefaultSet != null)
			{
				miDefaultSet.Click += value2;
			}
		}
	}

	internal virtual ToolStripMenuItem miDefaultClear
	{
		get
		{
			return _miDefaultClear;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = miDefaultClear_Click;
			ToolStripMenuItem miDefaultClear = _miDefaultClear;
			if (miDefaultClear != null)
			{
				miDefaultClear.Click -= value2;
			}
			_miDefaultClear = value;
			miDefaultClear = _miDefaultClear;
			if (miDefaultClear != null)
			{
				miDefaultClear.Click += value2;
			}
		}
	}

	internal virtual Button btnColor
	{
		get
		{
			return _btnColor;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnColor = value;
		}
	}

	internal virtual Button btnHelp
	{
		get
		{
			return _btnHelp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnHelp = value;
		}
	}

	internal virtual Panel pnlControls
	{
		get
		{
			return _pnlControls;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_pnlControls = value;
		}
	}

	internal virtual Button btnComment
	{
		get
		{
			return _btnComment;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnComment = value;
		}
	}

	internal virtual ToolTip ToolTip1
	{
		get
		{
			return _ToolTip1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ToolTip1 = value;
		}
	}

	internal virtual Button btnDown
	{
		get
		{
			return _btnDown;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnDown = value;
		}
	}

	internal virtual Button btnUp
	{
		get
		{
			return _btnUp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnUp = value;
		}
	}

	internal virtual ToolStripMenuItem miSearchList
	{
		get
		{
			return _miSearchList;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = miSearchList_Click;
			ToolStripMenuItem miSearchList = _miSearchList;
			if (miSearchList != null)
			{
				miSearchList.Click -= value2;
			}
			_miSearchList = value;
			miSearchList = _miSearchList;
			if (miSearchList != null)
			{
				miSearchList.Click += value2;
			}
		}
	}

	internal virtual ToolStripSeparator sepList
	{
		get
		{
			return _sepList;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepList = value;
		}
	}

	internal virtual Button btnCustomFront
	{
		get
		{
			return _btnCustomFront;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnCustomFront = value;
		}
	}

	internal virtual TextBox txtFileName
	{
		get
		{
			return _txtFileName;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = txtFileName_TextChanged;
			TextBox txtFileName = _txtFileName;
			if (txtFileName != null)
			{
				txtFileName.TextChanged -= value2;
			}
			_txtFileName = value;
			txtFileName = _txtFileName;
			if (txtFileName != null)
			{
				txtFileName.TextChanged += value2;
			}
		}
	}

	internal virtual ContextMenuStrip mnuOpts
	{
		get
		{
			return _mnuOpts;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_mnuOpts = value;
		}
	}

	internal virtual PictureBox btnOpts
	{
		get
		{
			return _btnOpts;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler value2 = btnOpts_Click;
			PictureBox btnOpts = _btnOpts;
			if (btnOpts != null)
			{
				btnOpts.Click -= value2;
			}
			_btnOpts = value;
			btnOpts = _btnOpts;
			if (btnOpts != null)
			{
				btnOpts.Click += value2;
			}
		}
	}

	internal virtual PictureBox btnStickyNote
	{
		get
		{
			return _btnStickyNote;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_btnStickyNote = value;
		}
	}

	internal string CustomFieldColor
	{
		set
		{
			Color colorCustomFields = Color.White;
			if (value.Length > 0 && Conversions.ToBoolean(Versioned.IsNumeric(value)))
			{
				colorCustomFields = Color.FromArgb(Conversions.ToInteger(value));
			}
			_colorCustomFields = colorCustomFields;
		}
	}

	internal string CustomColoredFields
	{
		set
		{
			if (value.Length > 0)
			{
				_coloredFields = value.Split('|');
				int num = 0;
				int upperBound = _coloredFields.GetUpperBound(0);
				for (num = 0; num <= upperBound; num++)
				{
					if (_coloredFields[num].Contains(" ("))
					{
						string text = _coloredFields[num];
						text = text.Substring(text.LastIndexOf("(") + 1);
						text = text.TrimEnd(')');
						_coloredFields[num] = text;
					}
				}
			}
			else
			{
				_coloredFields = new string[1];
				_coloredFields[0] = "";
			}
		}
	}

	internal string PageModeCurrent
	{
		get
		{
			return _pageModeCurrent;
		}
		set
		{
			_pageModeCurrent = value;
			_isPageModeNone = Operators.CompareString(_pageModeCurrent.ToLower(), "none", TextCompare: false) == 0;
		}
	}

	internal string TableName
	{
		set
		{
			_tableName = value;
		}
	}

	internal Color RequiredBackColor
	{
		set
		{
			_requiredBackColor = value;
		}
	}

	internal bool RequiredFieldsBold
	{
		set
		{
			_requiredFieldsBold = value;
		}
	}

	internal bool IsEditor
	{
		set
		{
			_isEditor = value;
		}
	}

	internal int MinimumWidth => _minimumWidth;

	internal bool EnterToTabDown
	{
		set
		{
			_enterToTabDown = value;
		}
	}

	private dlgDocWriter _dlgDocWriter
	{
		get
		{
			return __dlgDocWriter;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			dlgDocWriter._RequestValueChangedEventHandler value2 = _dlgDocWriter__RequestValueChanged;
			dlgDocWriter _dlgDocWriter = __dlgDocWriter;
			if (_dlgDocWriter != null)
			{
				_dlgDocWriter._RequestValueChanged -= value2;
			}
			__dlgDocWriter = value;
			_dlgDocWriter = __dlgDocWriter;
			if (_dlgDocWriter != null)
			{
				_dlgDocWriter._RequestValueChanged += value2;
			}
		}
	}

	internal event _ButtonClickBrowseEventHandler _ButtonClickBrowse
	{
		add
		{
			_ButtonClickBrowseEventHandler buttonClickBrowseEventHandler = _ButtonClickBrowseEvent;
			_ButtonClickBrowseEventHandler buttonClickBrowseEventHandler2;
			do
			{
				buttonClickBrowseEventHandler2 = buttonClickBrowseEventHandler;
				_ButtonClickBrowseEventHandler value2 = (_ButtonClickBrowseEventHandler)Delegate.Combine(buttonClickBrowseEventHandler2, value);
				buttonClickBrowseEventHandler = Interlocked.CompareExchange(ref _ButtonClickBrowseEvent, value2, buttonClickBrowseEventHandler2);
			}
			while ((object)buttonClickBrowseEventHandler != buttonClickBrowseEventHandler2);
		}
		remove
		{
			_ButtonClickBrowseEventHandler buttonClickBrowseEventHandler = _ButtonClickBrowseEvent;
			_ButtonClickBrowseEventHandler buttonClickBrowseEventHandler2;
			do
			{
				buttonClickBrowseEventHandler2 = buttonClickBrowseEventHandler;
				_ButtonClickBrowseEventHandler value2 = (_ButtonClickBrowseEventHandler)Delegate.Remove(buttonClickBrowseEventHandler2, value);
				buttonClickBrowseEventHandler = Interlocked.CompareExchange(ref _ButtonClickBrowseEvent, value2, buttonClickBrowseEventHandler2);
			}
			while ((object)buttonClickBrowseEventHandler != buttonClickBrowseEventHandler2);
		}
	}

	internal event _ButtonClickCustomEventHandler _ButtonClickCustom
	{
		add
		{
			_ButtonClickCustomEventHandler buttonClickCustomEventHandler = _ButtonClickCustomEvent;
			_ButtonClickCustomEventHandler buttonClickCustomEventHandler2;
			do
			{
				buttonClickCustomEventHandler2 = buttonClickCustomEventHandler;
				_ButtonClickCustomEventHandler value2 = (_ButtonClickCustomEventHandler)Delegate.Combine(buttonClickCustomEventHandler2, value);
				buttonClickCustomEventHandler = Interlocked.CompareExchange(ref _ButtonClickCustomEvent, value2, buttonClickCustomEventHandler2);
			}
			while ((object)buttonClickCustomEventHandler != buttonClickCustomEventHandler2);
		}
		remove
		{
			_ButtonClickCustomEventHandler buttonClickCustomEventHandler = _ButtonClickCustomEvent;
			_ButtonClickCustomEventHandler buttonClickCustomEventHandler2;
			do
			{
				buttonClickCustomEventHandler2 = buttonClickCustomEventHandler;
				_ButtonClickCustomEventHandler value2 = (_ButtonClickCustomEventHandler)Delegate.Remove(buttonClickCustomEventHandler2, value);
				buttonClickCustomEventHandler = Interlocked.CompareExchange(ref _ButtonClickCustomEvent, value2, buttonClickCustomEventHandler2);
			}
			while ((object)buttonClickCustomEventHandler != buttonClickCustomEventHandler2);
		}
	}

	internal event _ButtonClickColorEventHandler _ButtonClickColor
	{
		add
		{
			_ButtonClickColorEventHandler buttonClickColorEventHandler = _ButtonClickColorEvent;
			_ButtonClickColorEventHandler buttonClickColorEventHandler2;
			do
			{
				buttonClickColorEventHandler2 = buttonClickColorEventHandler;
				_ButtonClickColorEventHandler value2 = (_ButtonClickColorEventHandler)Delegate.Combine(buttonClickColorEventHandler2, value);
				buttonClickColorEventHandler = Interlocked.CompareExchange(ref _ButtonClickColorEvent, value2, buttonClickColorEventHandler2);
			}
			while ((object)buttonClickColorEventHandler != buttonClickColorEventHandler2);
		}
		remove
		{
			_ButtonClickColorEventHandler buttonClickColorEventHandler = _ButtonClickColorEvent;
			_ButtonClickColorEventHandler buttonClickColorEventHandler2;
			do
			{
				buttonClickColorEventHandler2 = buttonClickColorEventHandler;
				_ButtonClickColorEventHandler value2 = (_ButtonClickColorEventHandler)Delegate.Remove(buttonClickColorEventHandler2, value);
				buttonClickColorEventHandler = Interlocked.CompareExchange(ref _ButtonClickColorEvent, value2, buttonClickColorEventHandler2);
			}
			while ((object)buttonClickColorEventHandler != buttonClickColorEventHandler2);
		}
	}

	internal event _RequestRefreshListEventHandler _RequestRefreshList
	{
		add
		{
			_RequestRefreshListEventHandler requestRefreshListEventHandler = _RequestRefreshListEvent;
			_RequestRefreshListEventHandler requestRefreshListEventHandler2;
			do
			{
				requestRefreshListEventHandler2 = requestRefreshListEventHandler;
				_RequestRefreshListEventHandler value2 = (_RequestRefreshListEventHandler)Delegate.Combine(requestRefreshListEventHandler2, value);
				requestRefreshListEventHandler = Interlocked.CompareExchange(ref _RequestRefreshListEvent, value2, requestRefreshListEventHandler2);
			}
			while ((object)requestRefreshListEventHandler != requestRefreshListEventHandler2);
		}
		remove
		{
			_RequestRefreshListEventHandler requestRefreshListEventHandler = _RequestRefreshListEvent;
			_RequestRefreshListEventHandler requestRefreshListEventHandler2;
			do
			{
				requestRefreshListEventHandler2 = requestRefreshListEventHandler;
				_RequestRefreshListEventHandler value2 = (_RequestRefreshListEventHandler)Delegate.Remove(requestRefreshListEventHandler2, value);
				requestRefreshListEventHandler = Interlocked.CompareExchange(ref _RequestRefreshListEvent, value2, requestRefreshListEventHandler2);
			}
			while ((object)requestRefreshListEventHandler != requestRefreshListEventHandler2);
		}
	}

	internal event _RequestRefreshAddEditItemEventHandler _RequestRefreshAddEditItem
	{
		add
		{
			_RequestRefreshAddEditItemEventHandler requestRefreshAddEditItemEventHandler = _RequestRefreshAddEditItemEvent;
			_RequestRefreshAddEditItemEventHandler requestRefreshAddEditItemEventHandler2;
			do
			{
				requestRefreshAddEditItemEventHandler2 = requestRefreshAddEditItemEventHandler;
				_RequestRefreshAddEditItemEventHandler value2 = (_RequestRefreshAddEditItemEventHandler)Delegate.Combine(requestRefreshAddEditItemEventHandler2, value);
				requestRefreshAddEditItemEventHandler = Interlocked.CompareExchange(ref _RequestRefreshAddEditItemEvent, value2, requestRefreshAddEditItemEventHandler2);
			}
			while ((object)requestRefreshAddEditItemEventHandler != requestRefreshAddEditItemEventHandler2);
		}
		remove
		{
			_RequestRefreshAddEditItemEventHandler requestRefreshAddEditItemEventHandler = _RequestRefreshAddEditItemEvent;
			_RequestRefreshAddEditItemEventHandler requestRefreshAddEditItemEventHandler2;
			do
			{
				requestRefreshAddEditItemEventHandler2 = requestRefreshAddEditItemEventHandler;
				_RequestRefreshAddEditItemEventHandler value2 = (_RequestRefreshAddEditItemEventHandler)Delegate.Remove(requestRefreshAddEditItemEventHandler2, value);
				requestRefreshAddEditItemEventHandler = Interlocked.CompareExchange(ref _RequestRefreshAddEditItemEvent, value2, requestRefreshAddEditItemEventHandler2);
			}
			while ((object)requestRefreshAddEditItemEventHandler != requestRefreshAddEditItemEventHandler2);
		}
	}

	internal event _ComboBoxValueChangedEventHandler _ComboBoxValueChanged
	{
		add
		{
			_ComboBoxValueChangedEventHandler comboBoxValueChangedEventHandler = _ComboBoxValueChangedEvent;
			_ComboBoxValueChangedEventHandler comboBoxValueChangedEventHandler2;
			do
			{
				comboBoxValueChangedEventHandler2 = comboBoxValueChangedEventHandler;
				_ComboBoxValueChangedEventHandler value2 = (_ComboBoxValueChangedEventHandler)Delegate.Combine(comboBoxValueChangedEventHandler2, value);
				comboBoxValueChangedEventHandler = Interlocked.CompareExchange(ref _ComboBoxValueChangedEvent, value2, comboBoxValueChangedEventHandler2);
			}
			while ((object)comboBoxValueChangedEventHandler != comboBoxValueChangedEventHandler2);
		}
		remove
		{
			_ComboBoxValueChangedEventHandler comboBoxValueChangedEventHandler = _ComboBoxValueChangedEvent;
			_ComboBoxValueChangedEventHandler comboBoxValueChangedEventHandler2;
			do
			{
				comboBoxValueChangedEventHandler2 = comboBoxValueChangedEventHandler;
				_ComboBoxValueChangedEventHandler value2 = (_ComboBoxValueChangedEventHandler)Delegate.Remove(comboBoxValueChangedEventHandler2, value);
				comboBoxValueChangedEventHandler = Interlocked.CompareExchange(ref _ComboBoxValueChangedEvent, value2, comboBoxValueChangedEventHandler2);
			}
			while ((object)comboBoxValueChangedEventHandler != comboBoxValueChangedEventHandler2);
		}
	}

	internal event _CheckBoxValueChangedEventHandler _CheckBoxValueChanged
	{
		add
		{
			_CheckBoxValueChangedEventHandler checkBoxValueChangedEventHandler = _CheckBoxValueChangedEvent;
			_CheckBoxValueChangedEventHandler checkBoxValueChangedEventHandler2;
			do
			{
				checkBoxValueChangedEventHandler2 = checkBoxValueChangedEventHandler;
				_CheckBoxValueChangedEventHandler value2 = (_CheckBoxValueChangedEventHandler)Delegate.Combine(checkBoxValueChangedEventHandler2, value);
				checkBoxValueChangedEventHandler = Interlocked.CompareExchange(ref _CheckBoxValueChangedEvent, value2, checkBoxValueChangedEventHandler2);
			}
			while ((object)checkBoxValueChangedEventHandler != checkBoxValueChangedEventHandler2);
		}
		remove
		{
			_CheckBoxValueChangedEventHandler checkBoxValueChangedEventHandler = _CheckBoxValueChangedEvent;
			_CheckBoxValueChangedEventHandler checkBoxValueChangedEventHandler2;
			do
			{
				checkBoxValueChangedEventHandler2 = checkBoxValueChangedEventHandler;
				_CheckBoxValueChangedEventHandler value2 = (_CheckBoxValueChangedEventHandler)Delegate.Remove(checkBoxValueChangedEventHandler2, value);
				checkBoxValueChangedEventHandler = Interlocked.CompareExchange(ref _CheckBoxValueChangedEvent, value2, checkBoxValueChangedEventHandler2);
			}
			while ((object)checkBoxValueChangedEventHandler != checkBoxValueChangedEventHandler2);
		}
	}

	internal event _ListBoxDoubleClickEventHandler _ListBoxDoubleClick
	{
		add
		{
			_ListBoxDoubleClickEventHandler listBoxDoubleClickEventHandler = _ListBoxDoubleClickEvent;
			_ListBoxDoubleClickEventHandler listBoxDoubleClickEventHandler2;
			do
			{
				listBoxDoubleClickEventHandler2 = listBoxDoubleClickEventHandler;
				_ListBoxDoubleClickEventHandler value2 = (_ListBoxDoubleClickEventHandler)Delegate.Combine(listBoxDoubleClickEventHandler2, value);
				listBoxDoubleClickEventHandler = Interlocked.CompareExchange(ref _ListBoxDoubleClickEvent, value2, listBoxDoubleClickEventHandler2);
			}
			while ((object)listBoxDoubleClickEventHandler != listBoxDoubleClickEventHandler2);
		}
		remove
		{
			_ListBoxDoubleClickEventHandler listBoxDoubleClickEventHandler = _ListBoxDoubleClickEvent;
			_ListBoxDoubleClickEventHandler listBoxDoubleClickEventHandler2;
			do
			{
				listBoxDoubleClickEventHandler2 = listBoxDoubleClickEventHandler;
				_ListBoxDoubleClickEventHandler value2 = (_ListBoxDoubleClickEventHandler)Delegate.Remove(listBoxDoubleClickEventHandler2, value);
				listBoxDoubleClickEventHandler = Interlocked.CompareExchange(ref _ListBoxDoubleClickEvent, value2, listBoxDoubleClickEventHandler2);
			}
			while ((object)listBoxDoubleClickEventHandler != listBoxDoubleClickEventHandler2);
		}
	}

	internal event _CheckedListBoxClickEventHandler _CheckedListBoxClick
	{
		add
		{
			_CheckedListBoxClickEventHandler checkedListBoxClickEventHandler = _CheckedListBoxClickEvent;
			_CheckedListBoxClickEventHandler checkedListBoxClickEventHandler2;
			do
			{
				checkedListBoxClickEventHandler2 = checkedListBoxClickEventHandler;
				_CheckedListBoxClickEventHandler value2 = (_CheckedListBoxClickEventHandler)Delegate.Combine(checkedListBoxClickEventHandler2, value);
				checkedListBoxClickEventHandler = Interlocked.CompareExchange(ref _CheckedListBoxClickEvent, value2, checkedListBoxClickEventHandler2);
			}
			while ((object)checkedListBoxClickEventHandler != checkedListBoxClickEventHandler2);
		}
		remove
		{
			_CheckedListBoxClickEventHandler checkedListBoxClickEventHandler = _CheckedListBoxClickEvent;
			_CheckedListBoxClickEventHandler checkedListBoxClickEventHandler2;
			do
			{
				checkedListBoxClickEventHandler2 = checkedListBoxClickEventHandler;
				_CheckedListBoxClickEventHandler value2 = (_CheckedListBoxClickEventHandler)Delegate.Remove(checkedListBoxClickEventHandler2, value);
				checkedListBoxClickEventHandler = Interlocked.CompareExchange(ref _CheckedListBoxClickEvent, value2, checkedListBoxClickEventHandler2);
			}
			while ((object)checkedListBoxClickEventHandler != checkedListBoxClickEventHandler2);
		}
	}

	internal event _ScannerTXTFileInfoChangedEventHandler _ScannerTXTFileInfoChanged
	{
		add
		{
			_ScannerTXTFileInfoChangedEventHandler scannerTXTFileInfoChangedEventHandler = _ScannerTXTFileInfoChangedEvent;
			_ScannerTXTFileInfoChangedEventHandler scannerTXTFileInfoChangedEventHandler2;
			do
			{
				scannerTXTFileInfoChangedEventHandler2 = scannerTXTFileInfoChangedEventHandler;
				_ScannerTXTFileInfoChangedEventHandler value2 = (_ScannerTXTFileInfoChangedEventHandler)Delegate.Combine(scannerTXTFileInfoChangedEventHandler2, value);
				scannerTXTFileInfoChangedEventHandler = Interlocked.CompareExchange(ref _ScannerTXTFileInfoChangedEvent, value2, scannerTXTFileInfoChangedEventHandler2);
			}
			while ((object)scannerTXTFileInfoChangedEventHandler != scannerTXTFileInfoChangedEventHandler2);
		}
		remove
		{
			_ScannerTXTFileInfoChangedEventHandler scannerTXTFileInfoChangedEventHandler = _ScannerTXTFileInfoChangedEvent;
			_ScannerTXTFileInfoChangedEventHandler scannerTXTFileInfoChangedEventHandler2;
			do
			{
				scannerTXTFileInfoChangedEventHandler2 = scannerTXTFileInfoChangedEventHandler;
				_ScannerTXTFileInfoChangedEventHandler value2 = (_ScannerTXTFileInfoChangedEventHandler)Delegate.Remove(scannerTXTFileInfoChangedEventHandler2, value);
				scannerTXTFileInfoChangedEventHandler = Interlocked.CompareExchange(ref _ScannerTXTFileInfoChangedEvent, value2, scannerTXTFileInfoChangedEventHandler2);
			}
			while ((object)scannerTXTFileInfoChangedEventHandler != scannerTXTFileInfoChangedEventHandler2);
		}
	}

	internal event _RequestOpenWebsiteEventHandler _RequestOpenWebsite
	{
		add
		{
			_RequestOpenWebsiteEventHandler requestOpenWebsiteEventHandler = _RequestOpenWebsiteEvent;
			_RequestOpenWebsiteEventHandler requestOpenWebsiteEventHandler2;
			do
			{
				requestOpenWebsiteEventHandler2 = requestOpenWebsiteEventHandler;
				_RequestOpenWebsiteEventHandler value2 = (_RequestOpenWebsiteEventHandler)Delegate.Combine(requestOpenWebsiteEventHandler2, value);
				requestOpenWebsiteEventHandler = Interlocked.CompareExchange(ref _RequestOpenWebsiteEvent, value2, requestOpenWebsiteEventHandler2);
			}
			while ((object)requestOpenWebsiteEventHandler != requestOpenWebsiteEventHandler2);
		}
		remove
		{
			_RequestOpenWebsiteEventHandler requestOpenWebsiteEventHandler = _RequestOpenWebsiteEvent;
			_RequestOpenWebsiteEventHandler requestOpenWebsiteEventHandler2;
			do
			{
				requestOpenWebsiteEventHandler2 = requestOpenWebsiteEventHandler;
				_RequestOpenWebsiteEventHandler value2 = (_RequestOpenWebsiteEventHandler)Delegate.Remove(requestOpenWebsiteEventHandler2, value);
				requestOpenWebsiteEventHandler = Interlocked.CompareExchange(ref _RequestOpenWebsiteEvent, value2, requestOpenWebsiteEventHandler2);
			}
			while ((object)requestOpenWebsiteEventHandler != requestOpenWebsiteEventHandler2);
		}
	}

	internal event _RequestSendEmailEventHandler _RequestSendEmail
	{
		add
		{
			_RequestSendEmailEventHandler requestSendEmailEventHandler = _RequestSendEmailEvent;
			_RequestSendEmailEventHandler requestSendEmailEventHandler2;
			do
			{
				requestSendEmailEventHandler2 = requestSendEmailEventHandler;
				_RequestSendEmailEventHandler value2 = (_RequestSendEmailEventHandler)Delegate.Combine(requestSendEmailEventHandler2, value);
				requestSendEmailEventHandler = Interlocked.CompareExchange(ref _RequestSendEmailEvent, value2, requestSendEmailEventHandler2);
			}
			while ((object)requestSendEmailEventHandler != requestSendEmailEventHandler2);
		}
		remove
		{
			_RequestSendEmailEventHandler requestSendEmailEventHandler = _RequestSendEmailEvent;
			_RequestSendEmailEventHandler requestSendEmailEventHandler2;
			do
			{
				requestSendEmailEventHandler2 = requestSendEmailEventHandler;
				_RequestSendEmailEventHandler value2 = (_RequestSendEmailEventHandler)Delegate.Remove(requestSendEmailEventHandler2, value);
				requestSendEmailEventHandler = Interlocked.CompareExchange(ref _RequestSendEmailEvent, value2, requestSendEmailEventHandler2);
			}
			while ((object)requestSendEmailEventHandler != requestSendEmailEventHandler2);
		}
	}
}
