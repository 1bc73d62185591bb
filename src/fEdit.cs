/*
 * Shows one record in a dialog, either for editing (AddEditRecord, modal) or for viewing only
 * (ViewRecord, modeless). The form itself does not validate or save fields. Save & Close, Save &
 * Add New, double-clicking the info label and Field Colors each raise an event that the owner
 * handles. Both entry points must set _tableName and _sectionKey before the form closes, because
 * the saved size and position are stored under _sectionKey. _currentRecordKey controls whether the
 * attachment commands do anything, and _isClosing turns off gradient painting while the form is
 * being closed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;


namespace BaseCode6
{
	internal partial class fEdit : Form
	{
		/// <summary>
		/// The Paint, Resize and FormClosing handlers are wired before InitializeComponent. The
		/// string fields start as "" rather than null, so the later Length checks on them cannot
		/// throw.
		/// </summary>
		public fEdit()
		{
			FormClosing += new FormClosingEventHandler(this.dlgBase_FormClosing);
			Paint += new PaintEventHandler(this.PaintBackground);
			Resize += new EventHandler(this.Me_Resize);

			_tableName = "";
			_sectionKey = "";
			_isClosing = false;
			_caption = "";
			_isNewRecord = false;
			_currentRecordKey = "";
			_isBatchEditing = false;
			_isEditor = true;
			_isShowingFieldNames = false;
			IsViewOnly = false;

			_enableGradiant = true;
			_backcolorDark = Color.Silver;
			_backcolorLight = Color.White;
			_defaultFont = new Font("Arial", 9f, FontStyle.Regular);

			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Table name that drives permissions, the background colour, the attachment calls and the
		/// section key.
		/// </summary>
		private string _tableName;
		/// <summary>
		/// Key under which gForms saves and restores this form's size and location. AddEditRecord
		/// and ViewRecord each pick a different pattern for it.
		/// </summary>
		private string _sectionKey;
		/// <summary>
		/// Set once the user commits or cancels. While it is true, painting and resize-driven
		/// repaints are skipped.
		/// </summary>
		private bool _isClosing;
		private string _caption;
		private bool _isNewRecord;
		/// <summary>
		/// An empty value means the record has no key yet, and every attachment command then does
		/// nothing.
		/// </summary>
		private string _currentRecordKey;
		private bool _isBatchEditing;
		private bool _isEditor;
		/// <summary>
		/// Flipped on each double-click of the info label.
		/// </summary>
		private bool _isShowingFieldNames;

		// Events
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _RequestPrintReportsEventHandler _RequestPrintReportsEvent;
		internal delegate void _RequestPrintReportsEventHandler(string selectedKey);
		internal event _RequestPrintReportsEventHandler _RequestPrintReports
		{
			add
			{
				// The add and remove accessors work without a lock. Each builds a new combined
				// delegate and swaps it in with CompareExchange. If another thread changed the
				// field in the meantime, the returned value differs from the snapshot and the loop
				// retries with the fresh value.
				_RequestPrintReportsEventHandler _RequestPrintReportsEvent = this._RequestPrintReportsEvent;
				_RequestPrintReportsEventHandler _RequestPrintReportsEvent2;
				do
				{
					_RequestPrintReportsEvent2 = _RequestPrintReportsEvent;
					_RequestPrintReportsEvent = Interlocked.CompareExchange<_RequestPrintReportsEventHandler>(ref this._RequestPrintReportsEvent, (_RequestPrintReportsEventHandler)Delegate.Combine(_RequestPrintReportsEvent2, value), _RequestPrintReportsEvent2);
				}
				while (_RequestPrintReportsEvent != _RequestPrintReportsEvent2);
			}
			remove
			{
				_RequestPrintReportsEventHandler _RequestPrintReportsEvent = this._RequestPrintReportsEvent;
				_RequestPrintReportsEventHandler _RequestPrintReportsEvent2;
				do
				{
					_RequestPrintReportsEvent2 = _RequestPrintReportsEvent;
					_RequestPrintReportsEvent = Interlocked.CompareExchange<_RequestPrintReportsEventHandler>(ref this._RequestPrintReportsEvent, (_RequestPrintReportsEventHandler)Delegate.Remove(_RequestPrintReportsEvent2, value), _RequestPrintReportsEvent2);
				}
				while (_RequestPrintReportsEvent != _RequestPrintReportsEvent2);
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _RequestValidateBeforeSaveEventHandler _RequestValidateBeforeSaveEvent;
		/// <summary>
		/// A handler must set rowIsOK to true, otherwise the dialog stays open. isNewRecord is
		/// passed by value, so the handler only reads it.
		/// </summary>
		internal delegate void _RequestValidateBeforeSaveEventHandler(ref bool rowIsOK, bool isNewRecord);
		internal event _RequestValidateBeforeSaveEventHandler _RequestValidateBeforeSave
		{
			add
			{
				_RequestValidateBeforeSaveEventHandler _RequestValidateBeforeSaveEvent = this._RequestValidateBeforeSaveEvent;
				_RequestValidateBeforeSaveEventHandler _RequestValidateBeforeSaveEvent2;
				do
				{
					_RequestValidateBeforeSaveEvent2 = _RequestValidateBeforeSaveEvent;
					_RequestValidateBeforeSaveEvent = Interlocked.CompareExchange<_RequestValidateBeforeSaveEventHandler>(ref this._RequestValidateBeforeSaveEvent, (_RequestValidateBeforeSaveEventHandler)Delegate.Combine(_RequestValidateBeforeSaveEvent2, value), _RequestValidateBeforeSaveEvent2);
				}
				while (_RequestValidateBeforeSaveEvent != _RequestValidateBeforeSaveEvent2);
			}
			remove
			{
				_RequestValidateBeforeSaveEventHandler _RequestValidateBeforeSaveEvent = this._RequestValidateBeforeSaveEvent;
				_RequestValidateBeforeSaveEventHandler _RequestValidateBeforeSaveEvent2;
				do
				{
					_RequestValidateBeforeSaveEvent2 = _RequestValidateBeforeSaveEvent;
					_RequestValidateBeforeSaveEvent = Interlocked.CompareExchange<_RequestValidateBeforeSaveEventHandler>(ref this._RequestValidateBeforeSaveEvent, (_RequestValidateBeforeSaveEventHandler)Delegate.Remove(_RequestValidateBeforeSaveEvent2, value), _RequestValidateBeforeSaveEvent2);
				}
				while (_RequestValidateBeforeSaveEvent != _RequestValidateBeforeSaveEvent2);
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _RequestSaveAddNewEventHandler _RequestSaveAddNewEvent;
		/// <summary>
		/// Both arguments are passed by ref, so the handler can report success and also change this
		/// form's _isNewRecord.
		/// </summary>
		internal delegate void _RequestSaveAddNewEventHandler(ref bool rowIsOK, ref bool isNewRecord);
		internal event _RequestSaveAddNewEventHandler _RequestSaveAddNew
		{
			add
			{
				_RequestSaveAddNewEventHandler _RequestSaveAddNewEvent = this._RequestSaveAddNewEvent;
				_RequestSaveAddNewEventHandler _RequestSaveAddNewEvent2;
				do
				{
					_RequestSaveAddNewEvent2 = _RequestSaveAddNewEvent;
					_RequestSaveAddNewEvent = Interlocked.CompareExchange<_RequestSaveAddNewEventHandler>(ref this._RequestSaveAddNewEvent, (_RequestSaveAddNewEventHandler)Delegate.Combine(_RequestSaveAddNewEvent2, value), _RequestSaveAddNewEvent2);
				}
				while (_RequestSaveAddNewEvent != _RequestSaveAddNewEvent2);
			}
			remove
			{
				_RequestSaveAddNewEventHandler _RequestSaveAddNewEvent = this._RequestSaveAddNewEvent;
				_RequestSaveAddNewEventHandler _RequestSaveAddNewEvent2;
				do
				{
					_RequestSaveAddNewEvent2 = _RequestSaveAddNewEvent;
					_RequestSaveAddNewEvent = Interlocked.CompareExchange<_RequestSaveAddNewEventHandler>(ref this._RequestSaveAddNewEvent, (_RequestSaveAddNewEventHandler)Delegate.Remove(_RequestSaveAddNewEvent2, value), _RequestSaveAddNewEvent2);
				}
				while (_RequestSaveAddNewEvent != _RequestSaveAddNewEvent2);
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _RequestToggleFieldNamesEventHandler _RequestToggleFieldNamesEvent;
		/// <summary>
		/// Takes no arguments. The form tracks the toggle state in _isShowingFieldNames itself.
		/// </summary>
		internal delegate void _RequestToggleFieldNamesEventHandler();
		internal event _RequestToggleFieldNamesEventHandler _RequestToggleFieldNames
		{
			add
			{
				_RequestToggleFieldNamesEventHandler _RequestToggleFieldNamesEvent = this._RequestToggleFieldNamesEvent;
				_RequestToggleFieldNamesEventHandler _RequestToggleFieldNamesEvent2;
				do
				{
					_RequestToggleFieldNamesEvent2 = _RequestToggleFieldNamesEvent;
					_RequestToggleFieldNamesEvent = Interlocked.CompareExchange<_RequestToggleFieldNamesEventHandler>(ref this._RequestToggleFieldNamesEvent, (_RequestToggleFieldNamesEventHandler)Delegate.Combine(_RequestToggleFieldNamesEvent2, value), _RequestToggleFieldNamesEvent2);
				}
				while (_RequestToggleFieldNamesEvent != _RequestToggleFieldNamesEvent2);
			}
			remove
			{
				_RequestToggleFieldNamesEventHandler _RequestToggleFieldNamesEvent = this._RequestToggleFieldNamesEvent;
				_RequestToggleFieldNamesEventHandler _RequestToggleFieldNamesEvent2;
				do
				{
					_RequestToggleFieldNamesEvent2 = _RequestToggleFieldNamesEvent;
					_RequestToggleFieldNamesEvent = Interlocked.CompareExchange<_RequestToggleFieldNamesEventHandler>(ref this._RequestToggleFieldNamesEvent, (_RequestToggleFieldNamesEventHandler)Delegate.Remove(_RequestToggleFieldNamesEvent2, value), _RequestToggleFieldNamesEvent2);
				}
				while (_RequestToggleFieldNamesEvent != _RequestToggleFieldNamesEvent2);
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _RequestCustomColorFieldsEventHandler _RequestCustomColorFieldsEvent;
		internal delegate void _RequestCustomColorFieldsEventHandler();
		internal event _RequestCustomColorFieldsEventHandler _RequestCustomColorFields
		{
			add
			{
				_RequestCustomColorFieldsEventHandler _RequestCustomColorFieldsEvent = this._RequestCustomColorFieldsEvent;
				_RequestCustomColorFieldsEventHandler _RequestCustomColorFieldsEvent2;
				do
				{
					_RequestCustomColorFieldsEvent2 = _RequestCustomColorFieldsEvent;
					_RequestCustomColorFieldsEvent = Interlocked.CompareExchange<_RequestCustomColorFieldsEventHandler>(ref this._RequestCustomColorFieldsEvent, (_RequestCustomColorFieldsEventHandler)Delegate.Combine(_RequestCustomColorFieldsEvent2, value), _RequestCustomColorFieldsEvent2);
				}
				while (_RequestCustomColorFieldsEvent != _RequestCustomColorFieldsEvent2);
			}
			remove
			{
				_RequestCustomColorFieldsEventHandler _RequestCustomColorFieldsEvent = this._RequestCustomColorFieldsEvent;
				_RequestCustomColorFieldsEventHandler _RequestCustomColorFieldsEvent2;
				do
				{
					_RequestCustomColorFieldsEvent2 = _RequestCustomColorFieldsEvent;
					_RequestCustomColorFieldsEvent = Interlocked.CompareExchange<_RequestCustomColorFieldsEventHandler>(ref this._RequestCustomColorFieldsEvent, (_RequestCustomColorFieldsEventHandler)Delegate.Remove(_RequestCustomColorFieldsEvent2, value), _RequestCustomColorFieldsEvent2);
				}
				while (_RequestCustomColorFieldsEvent != _RequestCustomColorFieldsEvent2);
			}
		}

		// Other Methods

		internal bool AddEditRecord(string currentRecordKeyID, string dialogCaption, string tableName, bool isNewRecord, bool isBatchEditing = false, string alternateSectionKey = "", bool allowEdit = true, bool showPrintAttachButtons = true)
		{
			// Stays false unless the dialog closes with OK. It is also false when an exception is
			// caught and logged.
			bool functionReturnValue = false;
			try
			{
				_tableName = tableName;
				_isEditor = gBase.UserIsEditor(_tableName);
				_caption = dialogCaption;
				_isNewRecord = isNewRecord;
				_sectionKey = "Flds" + _tableName;
				// Precedence of the section key: batch editing wins, then a non-empty alternate
				// key, then "Flds" plus the table. For example, table "Contacts" gives
				// "FldsContacts", or "Contacts-Batch" when batch editing.
				if (alternateSectionKey.Length > 0)
				{
					_sectionKey = alternateSectionKey;
				}
				else
				{
					_sectionKey = "Flds" + _tableName;
				}
				_currentRecordKey = currentRecordKeyID;
				_isBatchEditing = isBatchEditing;
				if (_isBatchEditing)
				{
					_sectionKey = _tableName + "-Batch";
				}
				// Dark end of the background gradient, chosen per table.
				_backcolorDark = gPrefs.PrefFormBackColorByTable(_tableName);

				// these were added for the rounder fonts
				DoubleBuffered = true;
				// ShowDialog throws if the form is already visible, so the form is hidden before
				// it is restyled and shown modally.
				Hide();
				AutoScaleMode = AutoScaleMode.Dpi;
				Font = _defaultFont;
				FormBorderStyle = FormBorderStyle.SizableToolWindow;
				ControlBox = false;

				// hide the attachment button for attachment records
				if ((Operators.CompareString(_tableName, gBase._tblSysAttach, false) == 0) | _isBatchEditing | ! showPrintAttachButtons)
				{
					// The conditions use the non-short-circuit | operator. The attachment button
					// is hidden for the system attachment table, during batch editing, or when the
					// caller turns it off.
					btnAttach.Visible = false;
					sepAttach.Visible = false;
				}
				if (Operators.CompareString(_sectionKey, "SubForm-" + _tableName, false) == 0 | _isBatchEditing)
				{
					// The "SubForm-" key can only come from alternateSectionKey, because the
					// default is always "Flds" plus the table.
					btnSaveNew.Visible = false;
				}
				// make it view only if not an editor
				if (!(!allowEdit | !_isEditor))
				{
					// full edit capabilities
					if (_isBatchEditing)
					{
						// Underscores become spaces, so "Order_Items" gives "Batch Editing Order
						// Items".
						dialogCaption = "Batch Editing " + _tableName.Replace("_", " ");
					}
					else if (!_isNewRecord)
					{
						dialogCaption = "Edit " + _caption + " Record";
					}
					else
					{
						dialogCaption = "Add New " + _caption + " Record";
					}
				}
				else
				{
					// View-only applies when allowEdit is false or the user is not an editor.
					// Changing the Cancel text to "Close" also switches btnCancel_Click over to
					// Close().
					btnOK.Visible = false;
					btnCancel.Text = "Close";
					btnSaveNew.Visible = false;
					dialogCaption = "View " + _caption + " Record";
				}

				Text = dialogCaption;

				Form frm = this;
				// Restores the size and position previously saved under _sectionKey.
				gForms.LocateMe(ref frm, false, _sectionKey, false, false);
				if (WindowState != FormWindowState.Maximized)
				{
					// Example: MinimumSize.Width is 900 and the working area is 800 wide, so
					// minWidth becomes 800. A form 600 wide grows to 800, and if Left is 100, then
					// 900 > 800 and the form is centred. Any overflow in the checked addition is
					// caught and logged.
					int minWidth = this.MinimumSize.Width;
                    int screenWidth = BaseCode6.My.MyProject.Computer.Screen.WorkingArea.Width;
					if (minWidth > screenWidth)
						minWidth = screenWidth; // don't let the screen get too wide
					if (this.Width < minWidth)
					{
						this.Width = minWidth; // set at narrowest already, expand width if set too narrow
						if (checked(this.Left + minWidth) > screenWidth)
							this.CenterToScreen(); // try to keep all on screen
					}
				}
				// this call seems to help center it
				BringToFront();

				// show the edit form
				if (ShowDialog() == DialogResult.OK)
				{
					// Only btnOK_Click sets DialogResult.OK.
					functionReturnValue = true;
				}

				// save the size
				frm = this;
				// Runs after the dialog closes, whatever the result, so the size is saved on OK
				// and on Cancel alike.
				gForms.LocateMeSave(ref frm, _sectionKey);
			}
			catch (Exception ex)
			{
				// The error is logged and the method falls through to return false.
				gLogs.WriteToLog(ref ex, true, "");
			}
			return functionReturnValue;
		}

		internal void ViewRecord(string dialogCaption, string tableName)
		{
			try
			{

				// this is the function to call to just see a record without scanning aka Instant Print
				_tableName = tableName;
				_caption = dialogCaption;

				// dlgBase_FormClosing matches this exact pattern to decide whether to save the
				// location.
				_sectionKey = "itmView-" + _tableName; // save the size and location separate from the regular edit form

				// Marks the form non-editing, but this method never calls ShowDialog.
				_isEditor = false;
				_backcolorDark = gPrefs.PrefViewBackColor;

				DoubleBuffered = true; // add this in for rounder fonts
				AutoScaleMode = AutoScaleMode.Dpi;
				Font = _defaultFont;
				FormBorderStyle = FormBorderStyle.SizableToolWindow;
				ControlBox = false;
				Text = "View " + _caption + " Record";

				// Unlike view-only mode in AddEditRecord, the separator after Save is hidden here
				// as well.
				btnOK.Visible = false;
				sepSave.Visible = false;
				btnSaveNew.Visible = false;
				btnCancel.Text = "Close";
				btnAttach.Visible = false;
				sepAttach.Visible = false;

				Form frm = this;
				gForms.LocateMe(ref frm, false, _sectionKey, false, false);

				// Shown modelessly. Calling this again on an open viewer only reconfigures it and
				// does not show it a second time.
				if (!this.Visible)
				{
					Show();
					BringToFront();
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}
		/// <summary>
		/// AddEditRecord saves the location after ShowDialog returns. The modeless viewer has no
		/// such point, so it saves its location here.
		/// </summary>
		private void dlgBase_FormClosing(object sender, FormClosingEventArgs e)
		{
			// only save location for viewer form
			if (Operators.CompareString(_sectionKey, "itmView-" + _tableName, false) == 0)
			{
				Form frm = this;
				gForms.LocateMeSave(ref frm, _sectionKey);
			}
		}

		internal void ShowEditInfo(string editorInfo)
		{
			// The text comes from the owner. Double-clicking this label toggles field names.
			lblEditInfo.Text = editorInfo;
		}

		private void lblEditInfo_DoubleClick(object sender, EventArgs e)
		{
			// toggle field names
			_RequestToggleFieldNamesEvent?.Invoke();
			// The flag starts false, so the first double-click disables Save & Close and
			// Attachments and the second one enables them again.
			_isShowingFieldNames = !_isShowingFieldNames;

			// disable save buttons if showing field names
			btnOK.Enabled = !_isShowingFieldNames;
			btnAttach.Enabled = !_isShowingFieldNames;
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			// Recolouring is done entirely by the subscribers. With no subscriber, clicking does
			// nothing.
			_RequestCustomColorFieldsEvent?.Invoke();
		}

		private void btnSaveNew_Click(object sender, EventArgs e)
		{
			// Starts false, so without a handler that reports success the method returns without
			// changing anything.
			bool isOK = false;
			// The handler may change _isNewRecord through ref. After a successful save, the flag
			// is then set to true anyway.
			_RequestSaveAddNewEvent?.Invoke(ref isOK, ref _isNewRecord);
			try
			{
				if (!isOK)
				{
					return;
				}
				_isNewRecord = true;

				// get current record key
				Control[] ctl = pnlFlds.Controls.Find("KeyID", true);
				if (ctl == null) { return; }
				// Searches nested controls for one named "KeyID". The first match's text is
				// adopted only if it is exactly 32 characters long, otherwise the previous key is
				// kept. This is how a newly saved record gets a key that attachments can link to.
				if (ctl.Length > 0)
				{
					string ss = ctl[0].Text;
					if (ss.Length == 32)
						_currentRecordKey = ss;
				}
				ctl = null;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}
		private void btnOK_Click(object sender, EventArgs e)
		{
			bool isOK = false;
			// Batch editing skips the validation event and always accepts.
			if (!_isBatchEditing)
			{
				_RequestValidateBeforeSaveEvent?.Invoke(ref isOK, _isNewRecord);
            }
			else
			{
				isOK = true;
			}
			if (isOK)
			{
				// Setting DialogResult on the modal form closes it and makes ShowDialog return OK.
				_isClosing = true; // stops paint event from repainting and causing an error
				DialogResult = DialogResult.OK;
			}
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// The text "Close" means view mode. Close() also works for the modeless viewer,
				// which has no ShowDialog for DialogResult to end.
				_isClosing = true;
				// stops paint event from repainting and causing an error on exit
				if (Operators.CompareString(btnCancel.Text, "Close", false) == 0)
				{
					Close();
				}
				else
				{
					DialogResult = DialogResult.Cancel;
				}
			}
			catch (Exception)
			{
			}
				
		}
		private void btnAttach_Click(object sender, EventArgs e)
		{
			// The coordinates are relative to ToolStrip1, so the menu drops down from under the
			// button.
			mnuAttach.Show(ToolStrip1, btnAttach.Bounds.Left, btnAttach.Bounds.Bottom);
		}

		private void miAttachOpen_Click(object sender, EventArgs e)
		{
			ButtonClickAttach();
		}
		private void ButtonClickAttach()
		{
			// A new record's key stays empty until Save & Add New picks up a key, so until then
			// nothing opens.
			string id = _currentRecordKey; // if a new record it needs saved first so it has a record ID to link to
			try
			{
				if (id.Length > 0)
				{
					gBase.AttachmentsShowByParentKey(id, _tableName);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void miAttachOutlookMsgs_Click(object sender, EventArgs e)
		{
			try
			{
				mnuAttach.Close();
				// Does nothing until the record has a key.
				if (_currentRecordKey.Length > 0)
				{
					gBase.AddAttachmentsFromOutlook(_currentRecordKey, _tableName, "", false);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void miAttachText_Click(object sender, EventArgs e)
		{
			try
			{
				mnuAttach.Close();
				if (_currentRecordKey.Length > 0)
				{
					// The first argument is true here for text and false in miAttachFiles_Click
					// for files. The other arguments are the same in both.
					gBase.PasteFromClipboard(true, false, _currentRecordKey, _tableName, false);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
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
				gLogs.WriteToLog(ref ex, true, "");
			}
		}



		private void PaintBackground(object sender, PaintEventArgs e)
		{
			try
			{
				if (!_isClosing)
				{
					if (_enableGradiant)
					{
						var g = e.Graphics;
						// Horizontal gradient across the full form width, dark at the left and
						// light at the right.
						var b = new LinearGradientBrush(new Point(0, 0), new Point(this.Width, 0), _backcolorDark, _backcolorLight);
						// Any exception during painting is swallowed, so a failed paint leaves the
						// background unpainted instead of raising an error.
						g.FillRectangle(b, this.ClientRectangle);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		private void Me_Resize(object sender, EventArgs e)
		{
			try
			{
				if (!_isClosing)
				{
					if (_enableGradiant)
					{
						// Refresh repaints the whole form, so the gradient is redrawn across the
						// new width rather than only over the newly exposed strip.
						Refresh();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		internal bool IsViewOnly;

		/// <summary>
		/// Gates both the gradient painting and the resize repaint.
		/// </summary>
		internal bool _enableGradiant;
		internal Color _backcolorDark;
		/// <summary>
		/// AddEditRecord and ViewRecord both overwrite this value, so a value set before calling
		/// either of them is lost.
		/// </summary>
		internal Color BackColorDark
		{
			get
			{ return _backcolorDark; }
			set
			{ _backcolorDark = value; }
		}
		/// <summary>
		/// Light end of the gradient. It is set to white in the constructor and never changed here.
		/// </summary>
		internal Color _backcolorLight;
		/// <summary>
		/// Created once in the constructor and applied to the form by AddEditRecord and ViewRecord.
		/// </summary>
		private Font _defaultFont;
	}

}
