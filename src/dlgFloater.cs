/*
 * Shows one floating window that displays text, rich text, an image or a list, and offers close,
 * cancel, save, email and clipboard actions for what it shows. The four content controls are
 * stacked in the same spot. Each ShowFloater method hides three of them and fills the fourth,
 * picks a settings section, places the form, restores its saved bounds and then shows it. Save,
 * clipboard and email work out which content is active by checking which control is visible.
 * Closing the form writes the bounds back under the same section, so each display mode remembers
 * its own size and position.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Interaction = Microsoft.VisualBasic.Interaction;


namespace BaseCode6
{
	/// <summary>
	/// A modeless floater built on baseDlg. Callers create it, call one ShowFloater method once,
	/// and read back list choices through ListItemSelected. Fields such as _allowEdit, _OKToClose
	/// and _myName are assigned here but declared in the base dialog.
	/// </summary>
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	internal class dlgFloater : baseDlg
	{
		// Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// Designer container for non-control components. InitializeComponent never assigns it, so
		/// it can stay null, and Dispose checks for that.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Each control property with a handler follows one pattern. The setter unhooks the handler
		/// from the old control and hooks it to the new one, so swapping the control moves the
		/// event wiring with it. The Synchronized attribute locks on this instance during the swap.
		/// </summary>
		internal virtual TextBox txtData
		{
			get
			{
				return _txtData;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Editing is blocked here rather than through ReadOnly, so the box stays
				// selectable and scrollable while CheckKeyDown decides per key press.
				KeyEventHandler value1 = this.CheckKeyDown;
				TextBox temp = _txtData;
				if (temp != null)
				{
					temp.KeyDown -= value1;
				}

				_txtData = value;

				temp = _txtData;
				if (temp != null)
				{
					temp.KeyDown += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("txtData")]
		private TextBox _txtData;

		internal virtual ListBox lstData
		{
			get
			{
				return _lstData;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// A double-click is the only way a list choice reaches callers. SelectItemFromList
				// raises ListItemSelected from it.
				EventHandler value1 = this.SelectItemFromList;
				ListBox temp = _lstData;
				if (temp != null)
				{
					temp.DoubleClick -= value1;
				}

				_lstData = value;

				temp = _lstData;
				if (temp != null)
				{
					temp.DoubleClick += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("lstData")]
		private ListBox _lstData;

		internal virtual RichTextBox txtRTF
		{
			get
			{
				return _txtRTF;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				KeyEventHandler value1 = this.txtRTF_KeyDown;
				RichTextBox temp = _txtRTF;
				if (temp != null)
				{
					temp.KeyDown -= value1;
				}

				_txtRTF = value;

				temp = _txtRTF;
				if (temp != null)
				{
					temp.KeyDown += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("txtRTF")]
		private RichTextBox _txtRTF;
		/// <summary>
		/// A shortcut flag for the rich text box. It is 10 after the Control key went down and 0
		/// otherwise. txtRTF_KeyDown reads it to tell Ctrl+letter from a plain letter.
		/// </summary>
		private int _txtRTFKeyDownCtrl;

		internal virtual PictureBox picBox
		{
			get
			{
				return _picBox;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_picBox = value;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("picBox")]
		private PictureBox _picBox;

		internal virtual ToolStrip ToolStrip1
		{
			get
			{
				return _ToolStrip1;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStrip1 = value;
			}
		}


		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("ToolStrip1")]
		private ToolStrip _ToolStrip1;

		internal virtual ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = this.btnOK_Click;
				ToolStripButton temp = _btnOK;
				if (temp != null)
				{
					temp.Click -= value1;
				}

				_btnOK = value;

				temp = _btnOK;
				if (temp != null)
				{
					temp.Click += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnOK")]
		private ToolStripButton _btnOK;

		internal virtual ToolStripButton btnCancel
		{
			get
			{
				return _btnCancel;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = this.btnCancel_Click;
				ToolStripButton temp = _btnCancel;
				if (temp != null)
				{
					temp.Click -= value1;
				}

				_btnCancel = value;

				temp = _btnCancel;
				if (temp != null)
				{
					temp.Click += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnCancel")]
		private ToolStripButton _btnCancel;

		internal virtual ToolStripSeparator sepEmail
		{
			get
			{
				return _sepEmail;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepEmail = value;
			}
		}


		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("sepEmail")]
		private ToolStripSeparator _sepEmail;

		internal virtual ToolStripButton btnEmail
		{
			get
			{
				return _btnEmail;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = this.btnEmail_Click;
				ToolStripButton temp = _btnEmail;
				if (temp != null)
				{
					temp.Click -= value1;
				}

				_btnEmail = value;

				temp = _btnEmail;
				if (temp != null)
				{
					temp.Click += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnEmail")]
		private ToolStripButton _btnEmail;

		internal virtual ToolStripButton btnSave
		{
			get
			{
				return _btnSave;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = this.btnSave_Click;
				ToolStripButton temp = _btnSave;
				if (temp != null)
				{
					temp.Click -= value1;
				}

				_btnSave = value;

				temp = _btnSave;
				if (temp != null)
				{
					temp.Click += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnSave")]
		private ToolStripButton _btnSave;

		internal virtual ToolStripSeparator sepSave
		{
			get
			{
				return _sepSave;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepSave = value;
			}
		}


		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("sepSave")]
		private ToolStripSeparator _sepSave;

		internal virtual ToolStripSeparator sepClipboard
		{
			get
			{
				return _sepClipboard;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepClipboard = value;
			}
		}


		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("sepClipboard")]
		private ToolStripSeparator _sepClipboard;

		internal virtual ToolStripButton btnClipboard
		{
			get
			{
				return _btnClipboard;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value1 = this.btnClipboard_Click;
				ToolStripButton temp = _btnClipboard;
				if (temp != null)
				{
					temp.Click -= value1;
				}

				_btnClipboard = value;

				temp = _btnClipboard;
				if (temp != null)
				{
					temp.Click += value1;
				}

			}
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("btnClipboard")]
		private ToolStripButton _btnClipboard;

		internal virtual ToolStripSeparator sepCancel
		{
			get
			{
				return _sepCancel;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepCancel = value;
			}
		}


		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Runtime.CompilerServices.AccessedThroughProperty("sepCancel")]
		private ToolStripSeparator _sepCancel;

		/// <summary>
		/// Settings coordinates. The app title and key stay fixed, and the Show methods replace the
		/// section. For example, the text floater reads and writes "Float Top", "Float Left",
		/// "Float Height" and "Float Width" under section "FloaterText".
		/// </summary>
		private string _delimPipe;
		private string _myAppTitle;
		private string _mySection;
		private string _myKey;
		/// <summary>
		/// Set to true by the RTF and image floaters.
		/// </summary>
		private bool _overrideSave;
		/// <summary>
		/// The file that SaveChanges writes to and EmailData attaches. An empty string means
		/// nothing is saved, and the text floater hides its Save button in that case.
		/// </summary>
		private string _fileSavePath;
		private string _documentName;
	
		/// <summary>
		/// The closing handler is attached before InitializeComponent, so any form that gets
		/// constructed also saves its bounds on close. The field defaults here hold until one of
		/// the ShowFloater methods overrides the section.
		/// </summary>
		public dlgFloater()
		{
			FormClosing += this.me_FormClosing;

			_delimPipe = "|";
			_myAppTitle = gApp.AppTitleCustom;
			_mySection = "General";
			_myKey = "Float";

			_overrideSave = false;
			_fileSavePath = "";
			_documentName = "";

			InitializeComponent();

		}


		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgFloater));
			this.txtData = new System.Windows.Forms.TextBox();
			this.lstData = new System.Windows.Forms.ListBox();
			this.txtRTF = new System.Windows.Forms.RichTextBox();
			this.picBox = new System.Windows.Forms.PictureBox();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnOK = new System.Windows.Forms.ToolStripButton();
			this.btnCancel = new System.Windows.Forms.ToolStripButton();
			this.sepSave = new System.Windows.Forms.ToolStripSeparator();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.sepEmail = new System.Windows.Forms.ToolStripSeparator();
			this.btnEmail = new System.Windows.Forms.ToolStripButton();
			this.sepClipboard = new System.Windows.Forms.ToolStripSeparator();
			this.btnClipboard = new System.Windows.Forms.ToolStripButton();
			this.sepCancel = new System.Windows.Forms.ToolStripSeparator();
			((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
			this.ToolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//txtData
			//
			this.txtData.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.txtData.BackColor = System.Drawing.Color.White;
			this.txtData.ForeColor = System.Drawing.Color.Black;
			this.txtData.Location = new Point(12, 37);
			this.txtData.Multiline = true;
			this.txtData.Name = "txtData";
			this.txtData.ScrollBars = (System.Windows.Forms.ScrollBars)(System.Windows.Forms.ScrollBars.Vertical);
			this.txtData.Size = new Size(400, 124);
			this.txtData.TabIndex = 0;
			//
			//lstData
			//
			this.lstData.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.lstData.BackColor = Color.White;
			this.lstData.ForeColor = Color.Black;
			this.lstData.FormattingEnabled = true;
			this.lstData.ItemHeight = 15;
			this.lstData.Location = new Point(12, 37);
			this.lstData.Name = "lstData";
			this.lstData.Size = new Size(400, 124);
			this.lstData.TabIndex = 3;
			//
			//txtRTF
			//
			this.txtRTF.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.txtRTF.BackColor = System.Drawing.Color.White;
			this.txtRTF.ForeColor = System.Drawing.Color.Black;
			this.txtRTF.Location = new Point(12, 37);
			this.txtRTF.Name = "txtRTF";
			this.txtRTF.Size = new Size(400, 124);
			this.txtRTF.TabIndex = 0;
			this.txtRTF.Text = "";

			//
			//picBox
			//
			this.picBox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
			this.picBox.BackColor = System.Drawing.Color.White;
			this.picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.picBox.Location = new Point(12, 37);
			this.picBox.Name = "picBox";
			this.picBox.Size = new Size(400, 124);
			this.picBox.TabIndex = 4;
			this.picBox.TabStop = false;
			//
			//ToolStrip1
			//
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnOK,
			this.sepCancel,
			this.btnCancel,
			this.sepSave,
			this.btnSave,
			this.sepEmail,
			this.btnEmail,
			this.sepClipboard,
			this.btnClipboard});
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(422, 25);
			this.ToolStrip1.TabIndex = 7;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			//btnOK
			//
			this.btnOK.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 22);
			this.btnOK.Text = "Close";
			//
			//btnCancel
			//
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(50, 22);
			this.btnCancel.Text = "Cancel";
			//
			//sepSave
			//
			this.sepSave.Name = "sepSave";
			this.sepSave.Size = new System.Drawing.Size(6, 25);
			//
			//btnSave
			//
			this.btnSave.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(38, 22);
			this.btnSave.Text = "Save";
			//
			//sepEmail
			//
			this.sepEmail.Name = "sepEmail";
			this.sepEmail.Size = new System.Drawing.Size(6, 25);
			//
			//btnEmail
			//
			this.btnEmail.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEmail.Name = "btnEmail";
			this.btnEmail.Size = new System.Drawing.Size(43, 22);
			this.btnEmail.Text = "Email";
			//
			//sepClipboard
			//
			this.sepClipboard.Name = "sepClipboard";
			this.sepClipboard.Size = new System.Drawing.Size(6, 25);
			//
			//btnClipboard
			//
			this.btnClipboard.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClipboard.Name = "btnClipboard";
			this.btnClipboard.Size = new System.Drawing.Size(65, 22);
			this.btnClipboard.Text = "Clipboard";
			this.btnClipboard.ToolTipText = "Copy to Clipboard";
			//
			//sepCancel
			//
			this.sepCancel.Name = "sepCancel";
			this.sepCancel.Size = new System.Drawing.Size(6, 25);
			//
			//dlgFloater
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(422, 171);
			this.Controls.Add(this.txtData);
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.txtRTF);
			this.Controls.Add(this.lstData);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9.0f);
			this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			this.Name = "dlgFloater";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Additional Information";
			((ISupportInitialize)picBox).EndInit();
			ToolStrip1.ResumeLayout(false);
			ToolStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();

		}

		/// <summary>
		/// Replaces the text box content of a text floater that is already shown. It does not touch
		/// layout, settings or visibility.
		/// </summary>
		internal void UpDateFloaterTextBox(string textData)
		{
			txtData.Text = textData;
		}

		/// <summary>
		/// Text mode. When editing is not allowed, Enter may close the form and key presses are
		/// suppressed. The form name comes from the caption with spaces turned into underscores, so
		/// "Order Notes" becomes "Order_Notes". If word wrap is off, both scrollbars are shown so
		/// long lines can be reached. formCaption must not be null, because Replace would throw,
		/// the error would be logged and the form would not be shown.
		/// </summary>
		internal void ShowFloaterTextbox(ref Form parentForm, string textData, bool allowEditing, string fileSavePath = "", string formCaption = "", Font textFont = null, string documentName = "", bool useWordWrap = true)
		{
			_allowEdit = allowEditing;
			_allowEnterToCloseForm = !allowEditing;
			_fileSavePath = fileSavePath;
			_documentName = documentName;
			_OKToClose = true;

			// Save appears only when a target path was given. An empty path hides the button and
			// its separator.
			btnSave.Visible = _fileSavePath.Length > 0;
			sepSave.Visible = _fileSavePath.Length > 0;

			try
			{
				Text = formCaption;
				Name = formCaption.Replace(" ", "_");

				_mySection = "FloaterText";
				_myName = "FloaterText.";

				lstData.Visible = false;
				txtRTF.Visible = false;
				picBox.Visible = false;

				txtData.Visible = true;
				TextBox txt = txtData;
				txt.Text = textData;
				txt.TabStop = _allowEdit;
				txt.ForeColor = Color.Black;
				txt.BackColor = Color.White;

				if ((textFont != null))
				{
					txt.Font = textFont;
				}

				txt.ScrollBars = ScrollBars.Vertical;
				txt.WordWrap = useWordWrap;
				if (!useWordWrap)
					txt.ScrollBars = ScrollBars.Both;
				txt = null;

				// Moves focus to the toolbar so the caret does not land in the text when the form
				// opens.
				btnEmail.Select();

				Form dlg = this;
				// LocateMe positions the form first. ReadSettings runs after it, so saved or
				// default bounds win whenever the stored values convert cleanly.
				gForms.LocateMe(ref dlg);

				ReadSettings();

				if (!(parentForm is null))
					Show(parentForm);
				else
					Show();
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("ShowFloaterTextBox" + Environment.NewLine + ex.Message, ex.ToString());
			}
		}

		/// <summary>
		/// Rich text mode. The loaded file also becomes the save target, so Save and Ctrl+S write
		/// the edited document back to the same path. If LoadFile throws, for example because the
		/// file is missing, the error is logged and Show is never reached, so the form stays
		/// hidden. This method always calls Show without an owner.
		/// </summary>
		internal void ShowFloaterRTFBox(string fileNameToLoad, string formCaption, bool allowEdit)
		{
			_allowEdit = allowEdit;
			_allowEnterToCloseForm = !_allowEdit;
			_fileSavePath = fileNameToLoad;
			_documentName = System.IO.Path.GetFileNameWithoutExtension(fileNameToLoad);
			_overrideSave = true;
			_OKToClose = true;

			try
			{
				_OKToClose = true;

				_mySection = "FloaterRTF";
				_myName = "FloaterRTF.";

				// Save is tied to edit permission here, not to whether a path exists, because the
				// path is always the loaded file.
				btnSave.Visible = _allowEdit;
				sepSave.Visible = _allowEdit;

				Text = formCaption;

				txtRTF.Visible = true;
				picBox.Visible = false;
				lstData.Visible = false;
				txtData.Visible = false;

				RichTextBox rtf = txtRTF;
				rtf.LoadFile(fileNameToLoad);
				rtf.TabStop = false;
				rtf.BackColor = Color.White;
				btnEmail.Select();

				Form dlg = this;
				gForms.LocateMe(ref dlg);

				ReadSettings();

				Show();
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("ShowFloaterRTFBox:" + Environment.NewLine + ex.Message, ex.ToString());
			}
		}

		/// <summary>
		/// Image mode. Cancel is hidden and Email is offered only when Outlook is reported active.
		/// This method does not set _allowEnterToCloseForm, so that flag keeps whatever value it
		/// already had. An empty file name shows a blank white picture box and leaves _documentName
		/// unchanged.
		/// </summary>
		internal void ShowFloaterImageBox(ref string fileNameToLoad, string formCaption, bool allowEdit)
		{
			_allowEdit = allowEdit;
			_fileSavePath = fileNameToLoad;		// the actual path and filename of the Image file
			if (_fileSavePath.Length > 0)
				_documentName = System.IO.Path.GetFileNameWithoutExtension(_fileSavePath);
			_overrideSave = true;
			_OKToClose = true;

			try
			{
				_OKToClose = true;
				btnCancel.Visible = false;

				_mySection = "FloaterImage";
				_myName = "FloaterImage.";

				Text = formCaption;

				txtRTF.Visible = false;
				picBox.Visible = true;
				lstData.Visible = false;
				txtData.Visible = false;

				btnEmail.Visible = gMSOutlook.OutlookIsActive(true);

				PictureBox pic = picBox;
				pic.SizeMode = PictureBoxSizeMode.CenterImage;
				if (_fileSavePath.Length > 0)
				{
					// Image.FromFile keeps the file open while the image lives. me_FormClosing
					// disposes the image, and SaveChanges swaps in a copy, to release it.
					pic.Image = Image.FromFile(_fileSavePath);

					// Opening an image also places it on the clipboard straight away, with no
					// button press needed.
					Clipboard.SetImage(pic.Image);
				}
				else
					pic.Image = null;
				pic.TabStop = false;
				pic.BackColor = Color.White;
				pic = null;

				_backcolorDark = Color.White;

				Form dlg = this;
				gForms.LocateMe(ref dlg);

				ReadSettings();

				Show();
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("ShowFloaterImageBox:" + Environment.NewLine + ex.Message, ex.ToString());
			}
		}

		/// <summary>
		/// Signature for list selection. The argument is the chosen item's text.
		/// </summary>
		internal delegate void ListItemSelectedEventHandler(string selectedItem);
		internal event ListItemSelectedEventHandler ListItemSelected;

		/// <summary>
		/// List mode. Each toolbar action can be hidden separately. Hiding Save also hides Cancel
		/// and relabels OK as "Close". Every entry in itemData must be a string, because the
		/// foreach cast throws on anything else, and the exception skips Show. selectedItem must
		/// not be null. An empty string or a value not in the list leaves nothing selected.
		/// </summary>
		internal void ShowFloaterListBox(ref Form parentForm, ArrayList itemData, string selectedItem, string formCaption, Font listFont = null, bool showControlBox = true, bool stayOnTop = false, bool showEmailBtn = true, bool showSaveBtn = true, bool showClipboardBtn = true)
		{
			_OKToClose = true;

			try
			{
				_mySection = "FloaterListbox";
				_myName = "FloaterListbox.";

				ToolStrip1.ShowItemToolTips = false;

				btnEmail.Visible = showEmailBtn;
				sepEmail.Visible = showEmailBtn;
				btnSave.Visible = showSaveBtn;
				sepSave.Visible = showSaveBtn;
				btnClipboard.Visible = showClipboardBtn;
				sepClipboard.Visible = showClipboardBtn;
				if ((showSaveBtn == false))
				{
					btnCancel.Visible = false;
					btnOK.Text = "Close";
				}

				// use the Floater
				txtData.Visible = false;
				txtRTF.Visible = false;
				picBox.Visible = false;

				lstData.Visible = true;
				this.Text = formCaption;
				ControlBox = showControlBox;

				ListBox lst = lstData;
				if ((listFont != null))
				{
					lst.Font = listFont;
				}

				lst.Items.Clear();
				var _TempcolVisibleBreakouts = itemData;

				foreach (string item in _TempcolVisibleBreakouts)
					lst.Items.Add(item);

				// Items are compared with Contains, so "Apple" does not select "apple".
				if ((selectedItem.Length > 0))
				{
					if ((lst.Items.Contains(selectedItem)))
					{
						lst.SelectedItem = selectedItem;
					}
				}

				lst = null;

				Form dlg = this;
				gForms.LocateMe(ref dlg);

				ReadSettings();

				//With a lot of items in the list this appears to cause a delay in populating the screen if we show with Me.Show?
				this.Visible = false;
				if (!(parentForm is null))
					Show(parentForm);
				else
				{
					ShowInTaskbar = true;
					Show();
				}

				// TopMost is applied after the form is shown, and it is set from stayOnTop on
				// every call.
				TopMost = stayOnTop;
			}
			catch (Exception ex)
			{
				gLogs.WriteErrorLog("ShowFloaterListBox:" + Environment.NewLine + ex.Message, ex.ToString());
			}
		}

		/// <summary>
		/// An overload that takes an array and drops empty strings before delegating. For example,
		/// {"A", "", "B"} shows A and B. The email, save and clipboard buttons keep their default
		/// of visible. A null entry throws on Length, and that is logged here.
		/// </summary>
		internal void ShowFloaterListBox(ref Form parentForm, string[] itms, string selectedItem, string formCaption, Font listFont = null, bool showControlBox = true, bool stayOnTop = false)
		{
			var tempList = new ArrayList();

			try
			{
				foreach (string item in itms)
				{
					if (item.Length > 0)
						tempList.Add(item);
				}

				ShowFloaterListBox(ref parentForm, tempList, selectedItem, formCaption, listFont, showControlBox, stayOnTop);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Raises ListItemSelected only when an item is selected. With no subscribers, the
		/// null-conditional call does nothing.
		/// </summary>
		private void SelectItemFromList(object sender, System.EventArgs e)
		{
			try
			{
				ListBox lst = lstData;
				if (lst.SelectedIndex > -1)
				{
					ListItemSelected?.Invoke(lst.SelectedItem.ToString());
				}

				lst = null;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Restores bounds from the settings section chosen by the caller. Top and Left fall back
		/// to 50, and Height and Width fall back to the current size. So the first text floater
		/// opens at (50, 50) at designer size. All four values are converted before either
		/// assignment, so a non-numeric stored value throws, is logged, and leaves both size and
		/// location unchanged.
		/// </summary>
		private void ReadSettings()
		{
			try
			{
				int appTop = Convert.ToInt32(Interaction.GetSetting(_myAppTitle, _mySection, _myKey + " Top", Convert.ToString(50)));
				int appLeft = Convert.ToInt32(Interaction.GetSetting(_myAppTitle, _mySection, _myKey + " Left", Convert.ToString(50)));
				int appHeight = Convert.ToInt32(Interaction.GetSetting(_myAppTitle, _mySection, _myKey + " Height", Convert.ToString(Height)));
				int appWidth = Convert.ToInt32(Interaction.GetSetting(_myAppTitle, _mySection, _myKey + " Width", Convert.ToString(Width)));

				Size = new System.Drawing.Size(appWidth, appHeight);
				this.Location = new System.Drawing.Point(appLeft, appTop);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Handles the plain text box. When editing is not allowed, every key press reaching the
		/// box is suppressed. When it is allowed, keys pass through untouched.
		/// </summary>
		private void CheckKeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (!_allowEdit)
				{
					e.SuppressKeyPress = true;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Window bounds are saved only while the window is in the Normal state, so maximized or
		/// minimized sizes never overwrite the stored ones. The picture is disposed only in image
		/// mode. This releases the file that Image.FromFile opened.
		/// </summary>
		private void me_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				Form dlg = this;
				gForms.LocateMeSave(ref dlg, "");

				if ((WindowState == FormWindowState.Normal))
				{
					Interaction.SaveSetting(_myAppTitle, _mySection, _myKey + " Top", Convert.ToString(Top));
					Interaction.SaveSetting(_myAppTitle, _mySection, _myKey + " Left", Convert.ToString(Left));
					Interaction.SaveSetting(_myAppTitle, _mySection, _myKey + " Height", Convert.ToString(Height));
					Interaction.SaveSetting(_myAppTitle, _mySection, _myKey + " Width", Convert.ToString(Width));
				}

				if (picBox.Visible)
				{
					if (picBox.Image != null)
					{
						picBox.Image.Dispose();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Ctrl shortcuts are detected in two steps. A Control key press sets the flag to 10, and
		/// the next key press reads it. For example, Ctrl then B calls ShowBoldText and clears the
		/// flag. A plain B with the flag at 0 is typed normally. Any key outside the listed letters
		/// clears the flag, and each handled shortcut clears it too, so one Control press arms one
		/// shortcut. When editing is off, every key is suppressed.
		/// </summary>
		private void txtRTF_KeyDown(object sender, KeyEventArgs e)
		{
			// ctrl is a STATIC variable as it has to remember the last key pressed

			try
			{
				if (_allowEdit)
				{
					e.SuppressKeyPress = false;

					switch (e.KeyCode)
					{
						case Keys.ControlKey:
							{
								_txtRTFKeyDownCtrl = 10;
								break;
							}

						case Keys.F:
							{
								if ((_txtRTFKeyDownCtrl == 10))
								{
									ChangeFont();
									_txtRTFKeyDownCtrl = 0;
								}

								break;
							}

						case Keys.B:
							{
								if ((_txtRTFKeyDownCtrl == 10))
								{
									ShowBoldText();
									_txtRTFKeyDownCtrl = 0;
								}

								break;
							}

						case Keys.I:
							{
								if ((_txtRTFKeyDownCtrl == 10))
								{
									e.SuppressKeyPress = true;
									ShowItalicText();
									_txtRTFKeyDownCtrl = 0;
								}

								break;
							}

						case Keys.N:
							{
								if ((_txtRTFKeyDownCtrl == 10))
								{
									ShowNormalText();
									_txtRTFKeyDownCtrl = 0;
								}

								break;
							}

						case Keys.U:
							{
								if ((_txtRTFKeyDownCtrl == 10))
								{
									ShowUnderlineText();
									_txtRTFKeyDownCtrl = 0;
								}

								break;
							}

						case Keys.S:
							{
								if ((_txtRTFKeyDownCtrl == 10))
								{
									// Ctrl+S goes through the same SaveChanges as the Save button,
									// so the edit and path checks still apply.
									SaveChanges();
									_txtRTFKeyDownCtrl = 0;
								}

								break;
							}

						default:
							{
								_txtRTFKeyDownCtrl = 0;
								break;
							}
					}
				}
				else
					e.SuppressKeyPress = true;
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Toggles bold on the selection and keeps its underline and italic. For example, bold plus
		/// italic becomes italic only. Strikeout is not carried over. SelectionFont is null when
		/// the selection mixes fonts, and then nothing changes.
		/// </summary>
		private void ShowBoldText()
		{
			try
			{
				if (txtRTF.SelectionFont != null)
				{
					var sel = txtRTF.SelectionFont;
					var fSyle = sel.Bold ? FontStyle.Regular : FontStyle.Bold;
					if ((sel.Underline))
					{
						fSyle |= FontStyle.Underline;
					}

					if ((sel.Italic))
					{
						fSyle |= FontStyle.Italic;
					}

					txtRTF.SelectionFont = new Font(sel.FontFamily, sel.Size, fSyle);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Toggles italic in the same way as ShowBoldText, keeping bold and underline. For example,
		/// a regular selection becomes italic.
		/// </summary>
		private void ShowItalicText()
		{
			try
			{
				if (txtRTF.SelectionFont != null)
				{
					var sel = txtRTF.SelectionFont;
					var fSyle = sel.Italic ? FontStyle.Regular : FontStyle.Italic;
					if ((sel.Bold))
					{
						fSyle |= FontStyle.Bold;
					}

					if ((sel.Underline))
					{
						fSyle |= FontStyle.Underline;
					}

					txtRTF.SelectionFont = new Font(sel.FontFamily, sel.Size, fSyle);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Resets the selection to Regular style while keeping its family and size. Unlike the
		/// toggles, this does not check SelectionFont for null first, so a mixed-font selection
		/// ends in the logged exception.
		/// </summary>
		private void ShowNormalText()
		{
			var sel = txtRTF.SelectionFont;

			try
			{
				var fSyle = FontStyle.Regular;

				txtRTF.SelectionFont = new Font(sel.FontFamily, sel.Size, fSyle);
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		private void ShowUnderlineText()
		{
			try
			{
				if (txtRTF.SelectionFont != null)
				{
					var sel = txtRTF.SelectionFont;
					var fSyle = sel.Underline ? FontStyle.Regular : FontStyle.Underline;

					if ((sel.Bold))
					{
						fSyle |= FontStyle.Bold;
					}

					if ((sel.Italic))
					{
						fSyle |= FontStyle.Italic;
					}

					txtRTF.SelectionFont = new Font(sel.FontFamily, sel.Size, fSyle);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// A temporary TextBox carries the current font and color into gDialogs.ShowFontDialog and
		/// back out. When that returns true, the style is rebuilt from Underline, Bold and Italic,
		/// and the font and color are applied to the selection.
		/// </summary>
		private void ChangeFont()
		{
			// get the selected font
			var theFont = txtRTF.SelectionFont;
			var selectedColor = txtRTF.SelectionColor;

			var dialogBox = new TextBox();
			try
			{
				dialogBox.Font = theFont;
				dialogBox.ForeColor = selectedColor;
				if (gDialogs.ShowFontDialog(ref dialogBox))
				{
					theFont = dialogBox.Font;
					selectedColor = dialogBox.ForeColor;

					var fSyle = theFont.Underline ? FontStyle.Underline : FontStyle.Regular;

					if ((theFont.Bold))
					{
						fSyle |= FontStyle.Bold;
					}

					if ((theFont.Italic))
					{
						fSyle |= FontStyle.Italic;
					}

					txtRTF.SelectionFont = new Font(theFont.FontFamily, theFont.Size, fSyle);
					txtRTF.SelectionColor = selectedColor;

				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
			finally
			{
				dialogBox = null;
			}
		}

		/// <summary>
		/// Writes the visible content. Nothing is written unless editing is allowed and a path is
		/// set. Plain text overwrites the file, and rich text is saved as RTF to the same path. In
		/// list mode none of the three controls is visible, so this returns without writing.
		/// </summary>
		private void SaveChanges()
		{
			try
			{
				// The non-short-circuit & evaluates both sides. _fileSavePath starts as "" and is
				// never set to null here, so Length is safe to read.
				if (!(_allowEdit & _fileSavePath.Length > 0))
					return;

				if (txtData.Visible)
				{
					System.IO.File.WriteAllText(_fileSavePath, txtData.Text);
				}
				else if (txtRTF.Visible)
				{
					txtRTF.SaveFile(_fileSavePath);
				}
				else
				{
					if (!picBox.Visible)
						return;

					PictureBox pic = picBox;
					if ((pic.Image != null))
					{
						var path = _fileSavePath;
						// A file in the temp directory would be a poor place to save, so the
						// dialog starts in the user's Personal folder.
						if (path.StartsWith(gFiles.GetTempDirectory()))
						{
							path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
						}

						var tmp = gDialogs.ShowSaveDialog("Save Image As...", "*.bmp", path, "", true, "");
						if (tmp.Length > 0)
						{
							// Swap in an in-memory copy so the loaded file is no longer held open.
							var old = pic.Image;
							// The original RawFormat is kept so the copy is saved in the format
							// the file was loaded in, not in the format of the new Bitmap.
							var fmt = old.RawFormat;
							pic.Image = new Bitmap(old);
							old.Dispose();
							pic.Image.Save(tmp, fmt);
							if (System.IO.File.Exists(tmp))
							{
								// The save target moves to the new file only after it exists, so a
								// later email attaches the saved copy.
								_fileSavePath = tmp;
							}
						}
					}

					pic = null;
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
		}

		private void btnEmail_Click(object sender, System.EventArgs e)
		{
			EmailData();
		}

		private void btnClipboard_Click(object sender, System.EventArgs e)
		{
			CopyToClipboard();
		}

		/// <summary>
		/// Copies whichever content is visible, with rich text kept as RTF. Then it beeps. In list
		/// mode nothing is copied, but the beep still sounds. An image floater with no picture
		/// passes null to SetImage, which throws, so the error is logged instead of beeping.
		/// </summary>
		private void CopyToClipboard()
		{
			try
			{
				if (txtData.Visible)
				{
					Clipboard.SetText(txtData.Text);
				}
				else if (txtRTF.Visible)
				{
					Clipboard.SetData(DataFormats.Rtf, txtRTF.Rtf);
				}
				else if (picBox.Visible)
				{
					Clipboard.SetImage(picBox.Image);
				}

				Interaction.Beep();
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Builds an email from the visible content. Text or RTF becomes the body. An image is
		/// attached only if its file exists, and then the body is empty. The recipient is left
		/// empty for the user to fill in. Outlook sends HTML when it is active, and otherwise
		/// gUtils.SendEmailNote takes the same text.
		/// </summary>
		private void EmailData()
		{
			var handleTo = ""; // for HTML email prompt
			var handleData = "";        //text data
			ArrayList handleAttachments = null;   // picture file name

			try
			{
				if (txtData.Visible)
				{
					handleData = txtData.Text;
				}
				else if (txtRTF.Visible)
				{
					handleData = txtRTF.Rtf;
				}
				else if ((picBox.Visible & System.IO.File.Exists(_fileSavePath)))
				{
					handleAttachments = new ArrayList();
					handleAttachments.Add(_fileSavePath);
				}

				if (gMSOutlook.OutlookIsActive(true))
				{
					gMSOutlook.SendEmailMessage("", handleTo, handleData, handleAttachments, "", "", true, "HTML");
				}
				else
				{
					gUtils.SendEmailNote("", handleTo, handleData);
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// ValidateInput's try body only assigns true, so each click sets OK and closes the form.
		/// Closing runs me_FormClosing, which saves the bounds.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ValidateInput())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex);
			}
		}

		/// <summary>
		/// Closes with Cancel. Nothing is undone, so earlier saves stay on disk. Errors are
		/// swallowed without logging.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns true unless an exception occurs inside the try. In that case it returns false
		/// and logs the error.
		/// </summary>
		private bool ValidateInput()
		{
			bool ValidateInputRet = false;

			try
			{
				ValidateInputRet = true;
			}
			catch (Exception ex)
			{
				ValidateInputRet = false;
				gLogs.WriteErrorLog("ValidateInput" + Environment.NewLine + ex.Message, ex.ToString(), false);
			}

			return ValidateInputRet;
		}
	}
}
