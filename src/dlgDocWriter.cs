/*
 * Shows a modal rich-text editing dialog built around a ctrlRTFUI control, returns the edited
 * text, print settings and orientation to the caller on OK, and writes timed .rtf backup copies.
 * ShowDocWriter stores the caller's values in fields, SetupInterface builds the editor from them
 * and starts the backup timer, and ShowDialog then runs until OK or Cancel. Save pushes the
 * current text out without closing the dialog, either through gBase or through the
 * _RequestValueChanged event. Closing the form removes and disposes the editor. The timer, the
 * editor's pre-import event and Save all lead to SaveRTFBackupDocument.
 */
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword

using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace BaseCode6
{
	internal partial class dlgDocWriter : baseDlg
	{
		/// <summary>
		/// Raised by Save when no stored document is being edited, carrying the field name given to
		/// ShowDocWriter and the editor's current RTF text.
		/// </summary>
		internal delegate void _RequestValueChangedEventHandler(string fieldName, string rtfData);
		internal event _RequestValueChangedEventHandler _RequestValueChanged;
		/// <summary>
		/// Backup settings; SetupInterface replaces these constructor defaults from gPrefs and
		/// turns backups off when the folder preference is empty.
		/// </summary>
		private string _rtfBackupPath;
		private bool _rtfBackupEnable;
		private int _rtfBackupMinutes;

		public dlgDocWriter()
		{
			FormClosing += fStartup_FormClosing;

			_mergeFields = "";
			_rtfData = "";
			_formatOptions = "";
			_pageOrientation = 0;
			_documentTitle = "";
			_isEditingRTFField = false;
			_isEditingDocument = false;
			_rtfFieldName = "";
			_documentKeyID = "";
			_ctrlRTF = null;
			_rtfBackupPath = "";
			_rtfBackupEnable = true;
			_rtfBackupMinutes = 5;
			_rtfTimer = null;

			InitializeComponent();
		}

		// ***Must use this method to open up the form, because it handles the loading of data
		// after the form has displayed theb loading stuff

		private string _mergeFields;
		private string _rtfData;
		private string _formatOptions;
		private int _pageOrientation;
		private string _documentTitle;
		private bool _isEditingRTFField;
		private bool _isEditingDocument;
		private string _rtfFieldName;
		private string _documentKeyID;
		/// <summary>
		/// The fields must be set before SetupInterface, which reads them to build the editor. The
		/// ref arguments are written back only when the dialog ends with OK, so on Cancel or an
		/// exception the caller keeps its own values and gets false; documentTitle is never written
		/// back, and anything pushed by Save before a Cancel stays pushed.
		/// </summary>
		internal bool ShowDocWriter(ref string documentTitle, ref string rtfData, ref string formatOptions, ref int pgOrientation, string mergeFields, bool isEditingRTFField = false, bool isEditingDocument = false, string rtfFieldName = "", string documentKeyID = "")
		{
			var ShowDocWriter = default(bool);
			try
			{

				_mergeFields = mergeFields;
				_formatOptions = formatOptions;
				_pageOrientation = pgOrientation;
				_rtfData = rtfData;
				_documentTitle = documentTitle;
				_isEditingRTFField = isEditingRTFField;
				_isEditingDocument = isEditingDocument;

				_rtfFieldName = rtfFieldName;
				_documentKeyID = documentKeyID;

				SetupInterface();

				Form refForm = this;
				gForms.LocateMe(ref refForm, false, "", false, false);
				_isLoaded = true;

				if (ShowDialog() == DialogResult.OK)
				{
					formatOptions = _formatOptions;
					rtfData = _rtfData;
					pgOrientation = _pageOrientation;
					ShowDocWriter = true;
				}
			}
			catch (Exception ex)
			{
				ShowDocWriter = false;
				gLogs.WriteToLog(ref ex, true, "");
			}

			return ShowDocWriter;
		}

		// SetupInterface
		private void SetupInterface()
		{
			try
			{
				lblDocTitle.Text = _documentTitle;
				// The editor is built only while none exists, so a later call leaves the current
				// control and its contents untouched.
				if (_ctrlRTF == null)
				{
					_ctrlRTF = new ctrlRTFUI();
					pnlRTF.Controls.Add(_ctrlRTF);
					pnlRTF.BackColor = Color.WhiteSmoke;
					ctrlRTFUI _with5 = _ctrlRTF;
					_with5.Tag = "rtf";
					_with5.Name = "RTF_Data";
					_with5.Left = 4;
					_with5.Top = 4;
					// Inset 4 from the left and top and 10 smaller than the panel: the designer's
					// 912x609 panel gives a 902x599 editor.
					_with5.Width = checked(pnlRTF.Width - 10);
					_with5.Height = checked(pnlRTF.Height - 10);
					_with5.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
					_with5.Visible = true;
					_with5.RichTextData = _rtfData;
					_with5.PrintSettings = _formatOptions;
					_with5.DocumentName = _documentTitle;
					_with5.MergeFields = _mergeFields;
					// Orientation setting
					_with5.OrientationSetting = _pageOrientation;
					_with5.IsEditingRTFField = _isEditingRTFField;
					_with5.IsEditingDocument = _isEditingDocument;
				}

				// Company Info and its separators are hidden while a single RTF field is edited;
				// Save shows in both modes.
				bool bPrintDoc = !_isEditingRTFField;
				btnSave.Visible = true;
				sepSave.Visible = true;
				sepDocType.Visible = bPrintDoc;
				btnCompanyInfo.Visible = bPrintDoc;
				sepCompInfo.Visible = bPrintDoc;

				// get backup 
				_rtfBackupEnable = gPrefs.PrefRTFBackupEnable;
				if (_rtfBackupEnable)
				{
					_rtfBackupMinutes = gPrefs.PrefRTFBackupMinutes;
					_rtfBackupPath = gPrefs.PrefRTFBackupFolder;
					if (_rtfBackupPath.Length == 0)
						_rtfBackupEnable = false;
					if (_rtfBackupEnable)
					{
						// A first backup is written before the timer starts, so the opening text
						// is kept even if the dialog closes before the first tick.
						SaveRTFBackupDocument(); // force the save of it here right away
						_rtfTimer = new System.Windows.Forms.Timer();
						var _rtfTimer_with10 = _rtfTimer;
						// Minutes to milliseconds: 5 gives 300000. A value below 1 is rejected by
						// Timer.Interval, which lands in the catch below with the timer never
						// enabled.
						_rtfTimer_with10.Interval = checked(_rtfBackupMinutes * 1000 * 60);
						_rtfTimer_with10.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		// FormClosing
		private void fStartup_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				CloseLocalSettings();
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, false, "");
			}
		}

		private void CloseLocalSettings()
		{
			try
			{
				_isClosing = true;

				// First Close The Docwriter
				if (_ctrlRTF != null)
				{
					pnlRTF.Controls.Remove(_ctrlRTF);
					_ctrlRTF.Dispose();
					// Assigning null through the property setter also detaches the
					// _BeforeImportLoads handler.
					_ctrlRTF = null;
				}
				Form refForm = this;
				gForms.LocateMeSave(ref refForm, "");
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, false, "");
			}
		}

		private void _rtfTimer_Tick(object sender, EventArgs e)
		{
			SaveRTFBackupDocument();
		}

		/// <summary>
		/// Handler for the editor's _BeforeImportLoads event, attached by the _ctrlRTF setter;
		/// writes a backup each time that event fires.
		/// </summary>
		private void _ctrlRTF__BeforeImportLoads()
		{
			SaveRTFBackupDocument();
		}

		private void SaveRTFBackupDocument()
		{
			try
			{
				// The null check turns a timer tick that arrives after closing into a no-op.
				if (_ctrlRTF != null)
				{
					string sDate = DateTime.Today.Year.ToString() + Strings.Format(DateTime.Today, "MM") + Strings.Format(DateTime.Today, "dd");
					string sTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + "-" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + "-" + DateTime.Now.Second.ToString().PadLeft(2, '0');
					// Folder and name are joined with no separator added, so the folder preference
					// must already end with one. Field Notes at 14:05:09 gives
					// Notes_yyyyMMdd_14-05-09.rtf with today's date in the middle; two saves
					// within the same second produce the same name.
					string sFileName = _rtfBackupPath + _rtfFieldName + "_" + sDate + "_" + sTime + ".rtf";
					_ctrlRTF.SaveRTFDocument(sFileName);
				}

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}

		}

		/// <summary>
		/// Pushes the editor's text out without closing. When a document is being edited, it goes
		/// to gBase keyed by documentKeyID; otherwise it goes to _RequestValueChanged subscribers.
		/// A backup is written in both cases. Orientation is not copied here; only OK's
		/// ValidateInput copies it.
		/// </summary>
		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				_formatOptions = _ctrlRTF.PrintSettings;
				_rtfData = _ctrlRTF.RichTextData;
				if (_isEditingDocument)
				{
					// _rtfData is passed by reference, so gBase may replace the text held in the
					// field.
					gBase.DocWriterUpdateRTFFromDoc(ref _rtfData, _documentKeyID);
				}
				else
				{
					// With no subscribers nothing is sent, and the edit reaches the caller only if
					// the dialog later ends with OK.
					if (_RequestValueChanged != null)
						_RequestValueChanged(_rtfFieldName, _rtfData);
				}

				// save the back up
				SaveRTFBackupDocument();

			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnCompanyInfo_Click(object sender, EventArgs e)
		{
			gBase.ShowCompanyInfo();
		}

		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// OK closes only after ValidateInput has copied the editor's values into the
				// fields that ShowDocWriter returns.
				if (ValidateInput())
					DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Returns false only when reading the editor throws, for example if no editor exists; the
		/// dialog then stays open.
		/// </summary>
		private bool ValidateInput()
		{
			var ValidateInput = default(bool);
			try
			{
				_formatOptions = _ctrlRTF.PrintSettings;
				_rtfData = _ctrlRTF.RichTextData;
				_pageOrientation = _ctrlRTF.OrientationSetting;

				ValidateInput = true;
			}
			catch (Exception ex)
			{
				ValidateInput = false;
				gLogs.WriteToLog(ref ex, true, "");
			}

			return ValidateInput;
		}

		/// <summary>
		/// Assigning this property moves the _BeforeImportLoads handler from the old control to the
		/// new one, so assigning null unhooks it; Synchronized locks the form instance during the
		/// swap.
		/// </summary>
		private ctrlRTFUI _ctrlRTF
		{
			get
			{
				return __ctrlRTF;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ctrlRTFUI._BeforeImportLoadsEventHandler obj = _ctrlRTF__BeforeImportLoads;
				var withEventsField__ctrlRTF = __ctrlRTF;
				if (withEventsField__ctrlRTF != null)
				{
					withEventsField__ctrlRTF._BeforeImportLoads -= obj;
				}

				__ctrlRTF = value;
				withEventsField__ctrlRTF = __ctrlRTF;
				if (withEventsField__ctrlRTF != null)
				{
					withEventsField__ctrlRTF._BeforeImportLoads += obj;
				}
			}
		}

		private ctrlRTFUI __ctrlRTF;
		/// <summary>
		/// Same handler swap for the timer's Tick event, which calls SaveRTFBackupDocument.
		/// </summary>
		private System.Windows.Forms.Timer _rtfTimer
		{
			get
			{
				return __rtfTimer;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler obj = _rtfTimer_Tick;
				var withEventsField__rtfTimer = __rtfTimer;
				if (withEventsField__rtfTimer != null)
				{
					withEventsField__rtfTimer.Tick -= obj;
				}

				__rtfTimer = value;
				withEventsField__rtfTimer = __rtfTimer;
				if (withEventsField__rtfTimer != null)
				{
					withEventsField__rtfTimer.Tick += obj;
				}
			}
		}

		private System.Windows.Forms.Timer __rtfTimer;
	}
}
