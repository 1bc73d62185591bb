using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;


namespace BaseCode6
{
	[DesignerGenerated()]
	internal partial class fEdit : Form
	{

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
					components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fEdit));
			this.mnuAttach = new ContextMenuStrip(this.components);
			this.miAttachOpen = new ToolStripMenuItem();
			this.sepAttachX = new ToolStripSeparator();
			this.miAttachOutlookMsgs = new ToolStripMenuItem();
			this.miAttachText = new ToolStripMenuItem();
			this.miAttachFiles = new ToolStripMenuItem();
			this.mnuUtils = new ContextMenuStrip(this.components);
			this.miImport = new ToolStripMenuItem();
			this.miRefresh = new ToolStripMenuItem();
			this.miResave = new ToolStripMenuItem();
			this.miDeduplicate = new ToolStripMenuItem();
			this.ToolStripSeparator1 = new ToolStripSeparator();
			this.miExport = new ToolStripMenuItem();
			this.miExportDisplayed = new ToolStripMenuItem();
			this.miExportRecord = new ToolStripMenuItem();
			this.sepUserFilter = new ToolStripSeparator();
			this.miUserFilter = new ToolStripMenuItem();
			this.miUserFilterClear = new ToolStripMenuItem();
			this.sepTemplates = new ToolStripSeparator();
			this.miCustomColor = new ToolStripMenuItem();
			this.miDefaultColor = new ToolStripMenuItem();
			this.pnlFlds = new Panel();
			this.pnlInfo = new Panel();
			this.btnSaveNew = new Button();
			this.lblEditInfo = new Label();
			this.btnOK = new ToolStripButton();
			this.sepSave = new ToolStripSeparator();
			this.btnCancel = new ToolStripButton();
			this.sepAttach = new ToolStripSeparator();
			this.btnAttach = new ToolStripButton();
			this.ToolStrip1 = new ToolStrip();
			this.sepColor = new ToolStripSeparator();
			this.btnColor = new ToolStripButton();
			mnuAttach.SuspendLayout();
			mnuUtils.SuspendLayout();
			pnlInfo.SuspendLayout();
			ToolStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// mnuAttach
			// 
			this.mnuAttach.Font = new System.Drawing.Font("Arial", 9F);
			this.mnuAttach.Items.AddRange(new ToolStripItem[] { this.miAttachOpen, this.sepAttachX, this.miAttachOutlookMsgs, this.miAttachText, this.miAttachFiles });
			this.mnuAttach.Name = "mnuAttach";
			this.mnuAttach.Size = new System.Drawing.Size(231, 98);
			// 
			// miAttachOpen
			// 
			this.miAttachOpen.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.miAttachOpen.ImageScaling = ToolStripItemImageScaling.None;
			this.miAttachOpen.Name = "miAttachOpen";
			this.miAttachOpen.Size = new System.Drawing.Size(230, 22);
			this.miAttachOpen.Text = "Open Attachments";
			// 
			// sepAttachX
			// 
			this.sepAttachX.Name = "sepAttachX";
			this.sepAttachX.Size = new System.Drawing.Size(227, 6);
			// 
			// miAttachOutlookMsgs
			// 
			this.miAttachOutlookMsgs.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.miAttachOutlookMsgs.ImageScaling = ToolStripItemImageScaling.None;
			this.miAttachOutlookMsgs.Name = "miAttachOutlookMsgs";
			this.miAttachOutlookMsgs.Size = new System.Drawing.Size(230, 22);
			this.miAttachOutlookMsgs.Text = "Attach Outlook Message(s)";
			// 
			// miAttachText
			// 
			this.miAttachText.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.miAttachText.ImageScaling = ToolStripItemImageScaling.None;
			this.miAttachText.Name = "miAttachText";
			this.miAttachText.Size = new System.Drawing.Size(230, 22);
			this.miAttachText.Text = "Attach Text from Clipboard";
			// 
			// miAttachFiles
			// 
			this.miAttachFiles.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.miAttachFiles.ImageScaling = ToolStripItemImageScaling.None;
			this.miAttachFiles.Name = "miAttachFiles";
			this.miAttachFiles.Size = new System.Drawing.Size(230, 22);
			this.miAttachFiles.Text = "Attach File(s) from Clipboard";
			// 
			// mnuUtils
			// 
			this.mnuUtils.AccessibleDescription = "";
			this.mnuUtils.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mnuUtils.Items.AddRange(new ToolStripItem[] { this.miImport, this.miRefresh, this.miResave, this.miDeduplicate, this.ToolStripSeparator1, this.miExport, this.miExportDisplayed, this.miExportRecord, this.sepUserFilter, this.miUserFilter, this.miUserFilterClear, this.sepTemplates, this.miCustomColor, this.miDefaultColor });
			this.mnuUtils.Name = "mnuUtils";
			this.mnuUtils.Size = new System.Drawing.Size(217, 264);
			// 
			// miImport
			// 
			this.miImport.Name = "miImport";
			this.miImport.Size = new System.Drawing.Size(216, 22);
			this.miImport.Tag = ((object)("x"));
			this.miImport.Text = "Import Data";
			// 
			// miRefresh
			// 
			this.miRefresh.Name = "miRefresh";
			this.miRefresh.Size = new System.Drawing.Size(216, 22);
			this.miRefresh.Tag = ((object)("x"));
			this.miRefresh.Text = "Reload Data";
			// 
			// miResave
			// 
			this.miResave.Name = "miResave";
			this.miResave.Size = new System.Drawing.Size(216, 22);
			this.miResave.Tag = ((object)("x"));
			this.miResave.Text = "Resave Records";
			// 
			// miDeduplicate
			// 
			this.miDeduplicate.Name = "miDeduplicate";
			this.miDeduplicate.Size = new System.Drawing.Size(216, 22);
			this.miDeduplicate.Tag = ((object)("x"));
			this.miDeduplicate.Text = "De-Duplicate Records";
			// 
			// ToolStripSeparator1
			// 
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new System.Drawing.Size(213, 6);
			// 
			// miExport
			// 
			this.miExport.Name = "miExport";
			this.miExport.Size = new System.Drawing.Size(216, 22);
			this.miExport.Tag = ((object)("x"));
			this.miExport.Text = "Export All Data";
			// 
			// miExportDisplayed
			// 
			this.miExportDisplayed.Name = "miExportDisplayed";
			this.miExportDisplayed.Size = new System.Drawing.Size(216, 22);
			this.miExportDisplayed.Tag = ((object)("x"));
			this.miExportDisplayed.Text = "Export Displayed Records";
			// 
			// miExportRecord
			// 
			this.miExportRecord.Name = "miExportRecord";
			this.miExportRecord.Size = new System.Drawing.Size(216, 22);
			this.miExportRecord.Tag = ((object)("x"));
			this.miExportRecord.Text = "Export Selected Record";
			// 
			// sepUserFilter
			// 
			this.sepUserFilter.Name = "sepUserFilter";
			this.sepUserFilter.Size = new System.Drawing.Size(213, 6);
			// 
			// miUserFilter
			// 
			this.miUserFilter.Name = "miUserFilter";
			this.miUserFilter.Size = new System.Drawing.Size(216, 22);
			this.miUserFilter.Tag = ((object)("x"));
			this.miUserFilter.Text = "Edit User Filter";
			// 
			// miUserFilterClear
			// 
			this.miUserFilterClear.Name = "miUserFilterClear";
			this.miUserFilterClear.Size = new System.Drawing.Size(216, 22);
			this.miUserFilterClear.Tag = ((object)("x"));
			this.miUserFilterClear.Text = "Clear User Filter";
			// 
			// sepTemplates
			// 
			this.sepTemplates.Name = "sepTemplates";
			this.sepTemplates.Size = new System.Drawing.Size(213, 6);
			// 
			// miCustomColor
			// 
			this.miCustomColor.Name = "miCustomColor";
			this.miCustomColor.Size = new System.Drawing.Size(216, 22);
			this.miCustomColor.Text = "Customize Form Color";
			// 
			// miDefaultColor
			// 
			this.miDefaultColor.Name = "miDefaultColor";
			this.miDefaultColor.Size = new System.Drawing.Size(216, 22);
			this.miDefaultColor.Text = "Default Form Color";
			// 
			// pnlFlds
			// 
			this.pnlFlds.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.pnlFlds.AutoScroll = true;
			this.pnlFlds.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this.pnlFlds.BackColor = System.Drawing.Color.Transparent;
			this.pnlFlds.Location = new System.Drawing.Point(8, 28);
			this.pnlFlds.Name = "pnlFlds";
			this.pnlFlds.Size = new System.Drawing.Size(356, 92);
			this.pnlFlds.TabIndex = 0;
			// 
			// pnlInfo
			// 
			this.pnlInfo.BackColor = System.Drawing.Color.White;
			this.pnlInfo.BorderStyle = BorderStyle.Fixed3D;
			this.pnlInfo.Controls.Add(this.btnSaveNew);
			this.pnlInfo.Controls.Add(this.lblEditInfo);
			this.pnlInfo.Dock = DockStyle.Bottom;
			this.pnlInfo.Location = new System.Drawing.Point(0, 126);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(373, 33);
			this.pnlInfo.TabIndex = 8;
			// 
			// btnSaveNew
			// 
			this.btnSaveNew.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.btnSaveNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSaveNew.Location = new System.Drawing.Point(225, 4);
			this.btnSaveNew.Name = "btnSaveNew";
			this.btnSaveNew.Size = new System.Drawing.Size(113, 23);
			this.btnSaveNew.TabIndex = 1;
			this.btnSaveNew.Text = "Save & Add New";
			this.btnSaveNew.UseMnemonic = false;
			this.btnSaveNew.UseVisualStyleBackColor = true;
			// 
			// lblEditInfo
			// 
			this.lblEditInfo.AutoSize = true;
			this.lblEditInfo.Location = new System.Drawing.Point(10, 7);
			this.lblEditInfo.Name = "lblEditInfo";
			this.lblEditInfo.Size = new System.Drawing.Size(62, 15);
			this.lblEditInfo.TabIndex = 0;
			this.lblEditInfo.Text = "Editor Info";
			// 
			// btnOK
			// 
			this.btnOK.AutoToolTip = false;
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(101, 22);
			this.btnOK.Text = "Save && Close";
			// 
			// sepSave
			// 
			this.sepSave.Name = "sepSave";
			this.sepSave.Size = new System.Drawing.Size(6, 25);
			// 
			// btnCancel
			// 
			this.btnCancel.AutoToolTip = false;
			this.btnCancel.ImageScaling = ToolStripItemImageScaling.None;
			this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(50, 22);
			this.btnCancel.Text = "Cancel";
			// 
			// sepAttach
			// 
			this.sepAttach.Name = "sepAttach";
			this.sepAttach.Size = new System.Drawing.Size(6, 25);
			// 
			// btnAttach
			// 
			this.btnAttach.AutoToolTip = false;
			this.btnAttach.ImageScaling = ToolStripItemImageScaling.None;
			this.btnAttach.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAttach.Name = "btnAttach";
			this.btnAttach.Size = new System.Drawing.Size(79, 22);
			this.btnAttach.Text = "Attachments";
			// 
			// ToolStrip1
			// 
			this.ToolStrip1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ToolStrip1.Items.AddRange(new ToolStripItem[] { this.btnOK, this.sepSave, this.btnCancel, this.sepAttach, this.btnAttach, this.sepColor, this.btnColor });
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(373, 25);
			this.ToolStrip1.TabIndex = 0;
			this.ToolStrip1.Text = "ToolStrip1";
			// 
			// sepColor
			// 
			this.sepColor.Name = "sepColor";
			this.sepColor.Size = new System.Drawing.Size(6, 25);
			// 
			// btnColor
			// 
			this.btnColor.AccessibleDescription = "";
			this.btnColor.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.btnColor.Font = new System.Drawing.Font("Arial", 9F);
			this.btnColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(78, 22);
			this.btnColor.Text = "Field Colors";
			// 
			// fEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(373, 159);
			this.Controls.Add(this.pnlInfo);
			this.Controls.Add(this.pnlFlds);
			this.Controls.Add(this.ToolStrip1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "fEdit";
			this.StartPosition = FormStartPosition.CenterParent;
			mnuAttach.ResumeLayout(false);
			mnuUtils.ResumeLayout(false);
			pnlInfo.ResumeLayout(false);
			pnlInfo.PerformLayout();
			ToolStrip1.ResumeLayout(false);
			ToolStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private ContextMenuStrip _mnuAttach;
		private ToolStripMenuItem _miAttachOutlookMsgs;
		private ToolStripMenuItem _miAttachText;
		private ToolStripMenuItem _miAttachFiles;
		private ToolStripMenuItem _miAttachOpen;
		private ToolStripSeparator _sepAttachX;
		private ContextMenuStrip _mnuUtils;
		private ToolStripMenuItem _miImport;
		private ToolStripMenuItem _miRefresh;
		private ToolStripMenuItem _miResave;
		private ToolStripMenuItem _miDeduplicate;
		private ToolStripSeparator _ToolStripSeparator1;
		private ToolStripMenuItem _miExport;
		private ToolStripMenuItem _miExportDisplayed;
		private ToolStripMenuItem _miExportRecord;
		private ToolStripSeparator _sepUserFilter;
		private ToolStripMenuItem _miUserFilter;
		private ToolStripMenuItem _miUserFilterClear;
		private ToolStripSeparator _sepTemplates;
		private ToolStripMenuItem _miCustomColor;
		private ToolStripMenuItem _miDefaultColor;
		private Panel _pnlFlds;
		private Panel _pnlInfo;
		private Label _lblEditInfo;
		private ToolStripButton _btnOK;
		private ToolStripSeparator _sepSave;
		private ToolStripButton _btnCancel;
		private ToolStripSeparator _sepAttach;
		private ToolStripButton _btnAttach;
		private ToolStrip _ToolStrip1;
		private ToolStripSeparator _sepColor;
		private ToolStripButton _btnColor;
		private Button _btnSaveNew;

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

		internal virtual ToolStripMenuItem miAttachOutlookMsgs
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _miAttachOutlookMsgs;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler miAttachOutlookMsgsClickEventHandler = new EventHandler(this.miAttachOutlookMsgs_Click);
				if (_miAttachOutlookMsgs != null)
			{
					_miAttachOutlookMsgs.Click -= miAttachOutlookMsgsClickEventHandler;
			}
				_miAttachOutlookMsgs = value;
				if (_miAttachOutlookMsgs != null)
			{
					_miAttachOutlookMsgs.Click += miAttachOutlookMsgsClickEventHandler;
			}
			}
		}

		internal virtual ToolStripMenuItem miAttachText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _miAttachText;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler miAttachTextClickEventHandler = new EventHandler(this.miAttachText_Click);
				if (_miAttachText != null)
			{
					_miAttachText.Click -= miAttachTextClickEventHandler;
			}
				_miAttachText = value;
				if (_miAttachText != null)
			{
					_miAttachText.Click += miAttachTextClickEventHandler;
			}
			}
		}

		internal virtual ToolStripMenuItem miAttachFiles
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _miAttachFiles;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler miAttachFilesClickEventHandler = new EventHandler(this.miAttachFiles_Click);
				if (_miAttachFiles != null)
			{
					_miAttachFiles.Click -= miAttachFilesClickEventHandler;
			}
				_miAttachFiles = value;
				if (_miAttachFiles != null)
			{
					_miAttachFiles.Click += miAttachFilesClickEventHandler;
			}
			}
		}

		internal virtual ToolStripMenuItem miAttachOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _miAttachOpen;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler miAttachOpenClickEventHandler = new EventHandler(this.miAttachOpen_Click);
				if (_miAttachOpen != null)
			{
					_miAttachOpen.Click -= miAttachOpenClickEventHandler;
			}
				_miAttachOpen = value;
				if (_miAttachOpen != null)
			{
					_miAttachOpen.Click += miAttachOpenClickEventHandler;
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
				_miImport = value;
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
				_miRefresh = value;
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
				_miResave = value;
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
				_miDeduplicate = value;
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

		internal virtual ToolStripMenuItem miExport
		{
			get
		{
				return _miExport;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_miExport = value;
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
				_miExportDisplayed = value;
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
				_miExportRecord = value;
			}
		}

		internal virtual ToolStripSeparator sepUserFilter
		{
			get
		{
				return _sepUserFilter;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepUserFilter = value;
			}
		}

		internal virtual ToolStripMenuItem miUserFilter
		{
			get
		{
				return _miUserFilter;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_miUserFilter = value;
			}
		}

		internal virtual ToolStripMenuItem miUserFilterClear
		{
			get
		{
				return _miUserFilterClear;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_miUserFilterClear = value;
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
				_miCustomColor = value;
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
				_miDefaultColor = value;
			}
		}

		internal virtual Panel pnlFlds
		{
			get
		{
				return _pnlFlds;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_pnlFlds = value;
			}
		}

		internal virtual Panel pnlInfo
		{
			get
		{
				return _pnlInfo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_pnlInfo = value;
			}
		}

		internal virtual Label lblEditInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _lblEditInfo;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler lblEditInfoDoubleClickEventHandler = new EventHandler(this.lblEditInfo_DoubleClick);
				if (_lblEditInfo != null)
			{
					_lblEditInfo.DoubleClick -= lblEditInfoDoubleClickEventHandler;
			}
				_lblEditInfo = value;
				if (_lblEditInfo != null)
			{
					_lblEditInfo.DoubleClick += lblEditInfoDoubleClickEventHandler;
			}
			}
		}

		internal virtual ToolStripButton btnOK
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _btnOK;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler btnOKClickEventHandler = new EventHandler(this.btnOK_Click);
				if (_btnOK != null)
			{
					_btnOK.Click -= btnOKClickEventHandler;
			}
				_btnOK = value;
				if (_btnOK != null)
			{
					_btnOK.Click += btnOKClickEventHandler;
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

		internal virtual ToolStripButton btnCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _btnCancel;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler btnCancelClickEventHandler = new EventHandler(this.btnCancel_Click);
				if (_btnCancel != null)
			{
					_btnCancel.Click -= btnCancelClickEventHandler;
			}
				_btnCancel = value;
				if (_btnCancel != null)
			{
					_btnCancel.Click += btnCancelClickEventHandler;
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
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _btnAttach;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler btnAttachClickEventHandler = new EventHandler(this.btnAttach_Click);
				if (_btnAttach != null)
			{
					_btnAttach.Click -= btnAttachClickEventHandler;
			}
				_btnAttach = value;
				if (_btnAttach != null)
			{
					_btnAttach.Click += btnAttachClickEventHandler;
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

		internal virtual ToolStripSeparator sepColor
		{
			get
		{
				return _sepColor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepColor = value;
			}
		}

		internal virtual ToolStripButton btnColor
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _btnColor;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler btnColorClickEventHandler = new EventHandler(this.btnColor_Click);
				if (_btnColor != null)
			{
					_btnColor.Click -= btnColorClickEventHandler;
			}
				_btnColor = value;
				if (_btnColor != null)
			{
					_btnColor.Click += btnColorClickEventHandler;
			}
			}
		}

		internal virtual Button btnSaveNew
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				return _btnSaveNew;
			}
		[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
			EventHandler btnSaveNewClickEventHandler = new EventHandler(this.btnSaveNew_Click);
				if (_btnSaveNew != null)
			{
					_btnSaveNew.Click -= btnSaveNewClickEventHandler;
			}
				_btnSaveNew = value;
				if (_btnSaveNew != null)
			{
					_btnSaveNew.Click += btnSaveNewClickEventHandler;
			}
			}
	}

	}

}
