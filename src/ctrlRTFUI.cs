/*
 * A Windows Forms user control that wraps a rich-text editor (CtrlRTFI) in a page-sized panel
 * under a toolbar. It turns toolbar clicks, Ctrl shortcuts and font combo edits into changes to
 * the editor's selection. The constructor seeds defaults and builds the designer controls, then
 * SetupRTFControl adds the editor to pnlPage, fills the font lists and lays out the page. The page
 * layout comes from the margin and orientation fields, which PrintSettings, OrientationSetting and
 * the page setup dialog can also change. Printing goes through PrintDocument1 and a preview
 * dialog, whose mailbox and e-mail events save the text to a temp file. The _isLoaded flag stops
 * font combo changes from restyling the text during setup and while the combos follow the
 * selection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	/// <summary>
	/// Child controls live in private fields behind properties whose setters carry the event
	/// wiring. The designer builds the toolbar items, but the editor, print document, preview
	/// dialog, scanner and field-list dialog are created in the constructor through the same kind
	/// of wired properties.
	/// </summary>
	[DesignerGenerated]
	internal class ctrlRTFUI : UserControl
	{
		/// <summary>
		/// Signature of the _BeforeImportLoads event. It carries no arguments and is raised by
		/// ImportRTFFile after a file has been chosen and before the page is cleared.
		/// </summary>
		internal delegate void _BeforeImportLoadsEventHandler();

		/// <summary>
		/// Signature of the _ValueChanged event. ctrlRTF_KeyDown raises it with this control as
		/// sender and null in place of the event arguments, so handlers must not read e.
		/// </summary>
		internal delegate void _ValueChangedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Container that owns the two context menus built in InitializeComponent, so disposing it
		/// frees both menus.
		/// </summary>
		private IContainer components;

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
		/// Plain designer property with no event wiring. IsEnabled switches this toolbar on and
		/// off, and the scan and line-spacing menus are shown at fixed points relative to it.
		/// </summary>
		internal virtual ToolStrip rtfToolbar
		{
			get
			{
				return _rtfToolbar;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_rtfToolbar = value;
			}
		}

		/// <summary>
		/// Each wired item property follows the same pattern. The setter detaches the handler from
		/// the item it held, stores the new item, then attaches the handler to it, so a reassigned
		/// item never keeps a stale handler and no click fires twice. Assigning null just removes
		/// the wiring. MethodImplOptions.Synchronized makes the setter lock on this control
		/// instance while it swaps.
		/// </summary>
		internal virtual ToolStripButton btnPgSetup
		{
			get
			{
				return _btnPgSetup;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnPgSetup_Click;
				ToolStripButton btnPgSetup = _btnPgSetup;
				if (btnPgSetup != null)
				{
					btnPgSetup.Click -= handler;
				}
				_btnPgSetup = value;
				btnPgSetup = _btnPgSetup;
				if (btnPgSetup != null)
				{
					btnPgSetup.Click += handler;
				}
			}
		}

		/// <summary>
		/// Clicking runs ShowPrintPreview. SetButtons disables this button while the editor's Rtf
		/// string is empty.
		/// </summary>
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

		/// <summary>
		/// The click handler runs ImportRTFFile and then SetButtons, so the print button reflects
		/// the newly loaded content.
		/// </summary>
		internal virtual ToolStripButton btnImport
		{
			get
			{
				return _btnImport;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnImport_Click;
				ToolStripButton btnImport = _btnImport;
				if (btnImport != null)
				{
					btnImport.Click -= handler;
				}
				_btnImport = value;
				btnImport = _btnImport;
				if (btnImport != null)
				{
					btnImport.Click += handler;
				}
			}
		}

		/// <summary>
		/// The click handler runs ExportFile, which writes the editor through a save dialog.
		/// </summary>
		internal virtual ToolStripButton btnExport
		{
			get
			{
				return _btnExport;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnExport_Click;
				ToolStripButton btnExport = _btnExport;
				if (btnExport != null)
				{
					btnExport.Click -= handler;
				}
				_btnExport = value;
				btnExport = _btnExport;
				if (btnExport != null)
				{
					btnExport.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator3
		{
			get
			{
				return _ToolStripSeparator3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator3 = value;
			}
		}

		/// <summary>
		/// The click handler runs ShowFontColor, which opens a color dialog rather than a font
		/// dialog and stores the chosen color in btnReColor.
		/// </summary>
		internal virtual ToolStripButton btnFont
		{
			get
			{
				return _btnFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnFont_Click;
				ToolStripButton btnFont = _btnFont;
				if (btnFont != null)
				{
					btnFont.Click -= handler;
				}
				_btnFont = value;
				btnFont = _btnFont;
				if (btnFont != null)
				{
					btnFont.Click += handler;
				}
			}
		}

		/// <summary>
		/// The three alignment buttons each set SelectionAlignment on the editor, which applies to
		/// the paragraphs touched by the current selection or caret.
		/// </summary>
		internal virtual ToolStripButton btnAlignLeft
		{
			get
			{
				return _btnAlignLeft;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnAlignLeft_Click;
				ToolStripButton btnAlignLeft = _btnAlignLeft;
				if (btnAlignLeft != null)
				{
					btnAlignLeft.Click -= handler;
				}
				_btnAlignLeft = value;
				btnAlignLeft = _btnAlignLeft;
				if (btnAlignLeft != null)
				{
					btnAlignLeft.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnAlignCtr
		{
			get
			{
				return _btnAlignCtr;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnAlignCtr_Click;
				ToolStripButton btnAlignCtr = _btnAlignCtr;
				if (btnAlignCtr != null)
				{
					btnAlignCtr.Click -= handler;
				}
				_btnAlignCtr = value;
				btnAlignCtr = _btnAlignCtr;
				if (btnAlignCtr != null)
				{
					btnAlignCtr.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnAlignRt
		{
			get
			{
				return _btnAlignRt;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnAlignRt_Click;
				ToolStripButton btnAlignRt = _btnAlignRt;
				if (btnAlignRt != null)
				{
					btnAlignRt.Click -= handler;
				}
				_btnAlignRt = value;
				btnAlignRt = _btnAlignRt;
				if (btnAlignRt != null)
				{
					btnAlignRt.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator4
		{
			get
			{
				return _ToolStripSeparator4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator4 = value;
			}
		}

		/// <summary>
		/// btnBullets sets a 10-pixel bullet indent and turns bullets on for the selection.
		/// btnBulletsOff only turns them off and leaves BulletIndent as it was.
		/// </summary>
		internal virtual ToolStripButton btnBullets
		{
			get
			{
				return _btnBullets;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnBullets_Click;
				ToolStripButton btnBullets = _btnBullets;
				if (btnBullets != null)
				{
					btnBullets.Click -= handler;
				}
				_btnBullets = value;
				btnBullets = _btnBullets;
				if (btnBullets != null)
				{
					btnBullets.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnBulletsOff
		{
			get
			{
				return _btnBulletsOff;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnBulletsOff_Click;
				ToolStripButton btnBulletsOff = _btnBulletsOff;
				if (btnBulletsOff != null)
				{
					btnBulletsOff.Click -= handler;
				}
				_btnBulletsOff = value;
				btnBulletsOff = _btnBulletsOff;
				if (btnBulletsOff != null)
				{
					btnBulletsOff.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator5
		{
			get
			{
				return _ToolStripSeparator5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator5 = value;
			}
		}

		/// <summary>
		/// btnIndentLft calls LeftIndentText, which adds 5 pixels of indent. btnIndentRt calls
		/// RightIndentText, which removes 5 pixels and stops at 0.
		/// </summary>
		internal virtual ToolStripButton btnIndentLft
		{
			get
			{
				return _btnIndentLft;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnIndentLft_Click;
				ToolStripButton btnIndentLft = _btnIndentLft;
				if (btnIndentLft != null)
				{
					btnIndentLft.Click -= handler;
				}
				_btnIndentLft = value;
				btnIndentLft = _btnIndentLft;
				if (btnIndentLft != null)
				{
					btnIndentLft.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnIndentRt
		{
			get
			{
				return _btnIndentRt;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnIndentRt_Click;
				ToolStripButton btnIndentRt = _btnIndentRt;
				if (btnIndentRt != null)
				{
					btnIndentRt.Click -= handler;
				}
				_btnIndentRt = value;
				btnIndentRt = _btnIndentRt;
				if (btnIndentRt != null)
				{
					btnIndentRt.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator6
		{
			get
			{
				return _ToolStripSeparator6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator6 = value;
			}
		}

		/// <summary>
		/// Bold, italic, underline and normal each rebuild the selection font with a new style. The
		/// same routines run on Ctrl+B, Ctrl+I, Ctrl+U and Ctrl+N from either key handler.
		/// </summary>
		internal virtual ToolStripButton btnBold
		{
			get
			{
				return _btnBold;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnBold_Click;
				ToolStripButton btnBold = _btnBold;
				if (btnBold != null)
				{
					btnBold.Click -= handler;
				}
				_btnBold = value;
				btnBold = _btnBold;
				if (btnBold != null)
				{
					btnBold.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnItalic
		{
			get
			{
				return _btnItalic;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnItalic_Click;
				ToolStripButton btnItalic = _btnItalic;
				if (btnItalic != null)
				{
					btnItalic.Click -= handler;
				}
				_btnItalic = value;
				btnItalic = _btnItalic;
				if (btnItalic != null)
				{
					btnItalic.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnUnderline
		{
			get
			{
				return _btnUnderline;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnUnderline_Click;
				ToolStripButton btnUnderline = _btnUnderline;
				if (btnUnderline != null)
				{
					btnUnderline.Click -= handler;
				}
				_btnUnderline = value;
				btnUnderline = _btnUnderline;
				if (btnUnderline != null)
				{
					btnUnderline.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnNormal
		{
			get
			{
				return _btnNormal;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnNormal_Click;
				ToolStripButton btnNormal = _btnNormal;
				if (btnNormal != null)
				{
					btnNormal.Click -= handler;
				}
				_btnNormal = value;
				btnNormal = _btnNormal;
				if (btnNormal != null)
				{
					btnNormal.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator7
		{
			get
			{
				return _ToolStripSeparator7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator7 = value;
			}
		}

		/// <summary>
		/// The click handler calls AddImage with an empty name, so a file dialog picks the image.
		/// </summary>
		internal virtual ToolStripButton btnImage
		{
			get
			{
				return _btnImage;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnImage_Click;
				ToolStripButton btnImage = _btnImage;
				if (btnImage != null)
				{
					btnImage.Click -= handler;
				}
				_btnImage = value;
				btnImage = _btnImage;
				if (btnImage != null)
				{
					btnImage.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator8
		{
			get
			{
				return _ToolStripSeparator8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator8 = value;
			}
		}

		/// <summary>
		/// Undo and redo check CanUndo and CanRedo first, so clicking with an empty history does
		/// nothing.
		/// </summary>
		internal virtual ToolStripButton btnUndo
		{
			get
			{
				return _btnUndo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnUndo_Click;
				ToolStripButton btnUndo = _btnUndo;
				if (btnUndo != null)
				{
					btnUndo.Click -= handler;
				}
				_btnUndo = value;
				btnUndo = _btnUndo;
				if (btnUndo != null)
				{
					btnUndo.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnRedo
		{
			get
			{
				return _btnRedo;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnRedo_Click;
				ToolStripButton btnRedo = _btnRedo;
				if (btnRedo != null)
				{
					btnRedo.Click -= handler;
				}
				_btnRedo = value;
				btnRedo = _btnRedo;
				if (btnRedo != null)
				{
					btnRedo.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator ToolStripSeparator9
		{
			get
			{
				return _ToolStripSeparator9;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator9 = value;
			}
		}

		/// <summary>
		/// The find and replace buttons clear the stored search text before searching, so a click
		/// always prompts again. The Ctrl shortcuts instead continue the last search.
		/// </summary>
		internal virtual ToolStripButton btnFind
		{
			get
			{
				return _btnFind;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnFind_Click;
				ToolStripButton btnFind = _btnFind;
				if (btnFind != null)
				{
					btnFind.Click -= handler;
				}
				_btnFind = value;
				btnFind = _btnFind;
				if (btnFind != null)
				{
					btnFind.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnReplace
		{
			get
			{
				return _btnReplace;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnReplace_Click;
				ToolStripButton btnReplace = _btnReplace;
				if (btnReplace != null)
				{
					btnReplace.Click -= handler;
				}
				_btnReplace = value;
				btnReplace = _btnReplace;
				if (btnReplace != null)
				{
					btnReplace.Click += handler;
				}
			}
		}

		/// <summary>
		/// Typing or choosing a font name restyles the selection through UpdateSelectionFont, but
		/// only while _isLoaded is true.
		/// </summary>
		internal virtual ToolStripComboBox cboFont
		{
			get
			{
				return _cboFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = cboFont_TextChanged;
				ToolStripComboBox cboFont = _cboFont;
				if (cboFont != null)
				{
					cboFont.TextChanged -= handler;
				}
				_cboFont = value;
				cboFont = _cboFont;
				if (cboFont != null)
				{
					cboFont.TextChanged += handler;
				}
			}
		}

		/// <summary>
		/// Size edits go through the same UpdateSelectionFont path. Text that is not numeric falls
		/// back to size 10 in GetCurrentFont.
		/// </summary>
		internal virtual ToolStripComboBox cboFontSize
		{
			get
			{
				return _cboFontSize;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = cboFontSize_TextChanged;
				ToolStripComboBox cboFontSize = _cboFontSize;
				if (cboFontSize != null)
				{
					cboFontSize.TextChanged -= handler;
				}
				_cboFontSize = value;
				cboFontSize = _cboFontSize;
				if (cboFontSize != null)
				{
					cboFontSize.TextChanged += handler;
				}
			}
		}

		/// <summary>
		/// The click handler pops up mnuScan at a fixed point on the toolbar.
		/// </summary>
		internal virtual ToolStripButton btnScan
		{
			get
			{
				return _btnScan;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnScan_Click;
				ToolStripButton btnScan = _btnScan;
				if (btnScan != null)
				{
					btnScan.Click -= handler;
				}
				_btnScan = value;
				btnScan = _btnScan;
				if (btnScan != null)
				{
					btnScan.Click += handler;
				}
			}
		}

		/// <summary>
		/// mnuScan_ItemClicked routes choices by item text, so ScanImageToolStripMenuItem and
		/// SelectScannerToolStripMenuItem need no handlers of their own.
		/// </summary>
		internal virtual ContextMenuStrip mnuScan
		{
			get
			{
				return _mnuScan;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ToolStripItemClickedEventHandler handler = mnuScan_ItemClicked;
				ContextMenuStrip mnuScan = _mnuScan;
				if (mnuScan != null)
				{
					mnuScan.ItemClicked -= handler;
				}
				_mnuScan = value;
				mnuScan = _mnuScan;
				if (mnuScan != null)
				{
					mnuScan.ItemClicked += handler;
				}
			}
		}

		internal virtual ToolStripMenuItem ScanImageToolStripMenuItem
		{
			get
			{
				return _ScanImageToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ScanImageToolStripMenuItem = value;
			}
		}

		internal virtual ToolStripMenuItem SelectScannerToolStripMenuItem
		{
			get
			{
				return _SelectScannerToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_SelectScannerToolStripMenuItem = value;
			}
		}

		internal virtual ToolStripSeparator sepMerge
		{
			get
			{
				return _sepMerge;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepMerge = value;
			}
		}

		/// <summary>
		/// Visibility is driven from outside through MergeOptionsVisible and IsEditingRTFField.
		/// Clicking sets _allowFields and opens the field list.
		/// </summary>
		internal virtual ToolStripButton btnMergeFlds
		{
			get
			{
				return _btnMergeFlds;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnMergeFlds_Click;
				ToolStripButton btnMergeFlds = _btnMergeFlds;
				if (btnMergeFlds != null)
				{
					btnMergeFlds.Click -= handler;
				}
				_btnMergeFlds = value;
				btnMergeFlds = _btnMergeFlds;
				if (btnMergeFlds != null)
				{
					btnMergeFlds.Click += handler;
				}
			}
		}

		internal virtual ToolStripButton btnSpellCheck
		{
			get
			{
				return _btnSpellCheck;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnSpellCheck_Click;
				ToolStripButton btnSpellCheck = _btnSpellCheck;
				if (btnSpellCheck != null)
				{
					btnSpellCheck.Click -= handler;
				}
				_btnSpellCheck = value;
				btnSpellCheck = _btnSpellCheck;
				if (btnSpellCheck != null)
				{
					btnSpellCheck.Click += handler;
				}
			}
		}

		internal virtual ToolStripSeparator sepSpCheck
		{
			get
			{
				return _sepSpCheck;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepSpCheck = value;
			}
		}

		internal virtual RichTextBox txtRTFSpellChk
		{
			get
			{
				return _txtRTFSpellChk;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtRTFSpellChk = value;
			}
		}

		internal virtual PictureBox picImage
		{
			get
			{
				return _picImage;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_picImage = value;
			}
		}

		/// <summary>
		/// The click handler pops up mnuLineSpacing at a fixed point on the toolbar.
		/// </summary>
		internal virtual ToolStripButton btnSpace
		{
			get
			{
				return _btnSpace;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnSpace_Click;
				ToolStripButton btnSpace = _btnSpace;
				if (btnSpace != null)
				{
					btnSpace.Click -= handler;
				}
				_btnSpace = value;
				btnSpace = _btnSpace;
				if (btnSpace != null)
				{
					btnSpace.Click += handler;
				}
			}
		}

		/// <summary>
		/// Has no handler of its own; each of its three items carries a click handler that sets the
		/// selection's character offset.
		/// </summary>
		internal virtual ContextMenuStrip mnuLineSpacing
		{
			get
			{
				return _mnuLineSpacing;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_mnuLineSpacing = value;
			}
		}

		internal virtual ToolStripMenuItem miSpace1
		{
			get
			{
				return _miSpace1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = miSpace1_Click;
				ToolStripMenuItem miSpace = _miSpace1;
				if (miSpace != null)
				{
					miSpace.Click -= handler;
				}
				_miSpace1 = value;
				miSpace = _miSpace1;
				if (miSpace != null)
				{
					miSpace.Click += handler;
				}
			}
		}

		internal virtual ToolStripMenuItem miSpace15
		{
			get
			{
				return _miSpace15;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = miSpace15_Click;
				ToolStripMenuItem miSpace = _miSpace15;
				if (miSpace != null)
				{
					miSpace.Click -= handler;
				}
				_miSpace15 = value;
				miSpace = _miSpace15;
				if (miSpace != null)
				{
					miSpace.Click += handler;
				}
			}
		}

		internal virtual ToolStripMenuItem miSpace2
		{
			get
			{
				return _miSpace2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = miSpace2_Click;
				ToolStripMenuItem miSpace = _miSpace2;
				if (miSpace != null)
				{
					miSpace.Click -= handler;
				}
				_miSpace2 = value;
				miSpace = _miSpace2;
				if (miSpace != null)
				{
					miSpace.Click += handler;
				}
			}
		}

		/// <summary>
		/// Page-sized panel that hosts the editor. PageSizeChanged sets its width and height and
		/// centers it horizontally when the control is wide enough.
		/// </summary>
		internal virtual Panel pnlPage
		{
			get
			{
				return _pnlPage;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_pnlPage = value;
			}
		}

		/// <summary>
		/// Its BackColor doubles as the stored text color. ShowFontColor writes the chosen color
		/// into it, and ApplySelectionColor reads it back on each click.
		/// </summary>
		internal virtual ToolStripButton btnReColor
		{
			get
			{
				return _btnReColor;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnReColor_Click;
				ToolStripButton btnReColor = _btnReColor;
				if (btnReColor != null)
				{
					btnReColor.Click -= handler;
				}
				_btnReColor = value;
				btnReColor = _btnReColor;
				if (btnReColor != null)
				{
					btnReColor.Click += handler;
				}
			}
		}

		/// <summary>
		/// Applies the saved default font at regular style to the selection.
		/// </summary>
		internal virtual ToolStripButton btnFontApplyDefault
		{
			get
			{
				return _btnFontApplyDefault;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = btnFontApplyDefault_Click;
				ToolStripButton btnFontApplyDefault = _btnFontApplyDefault;
				if (btnFontApplyDefault != null)
				{
					btnFontApplyDefault.Click -= handler;
				}
				_btnFontApplyDefault = value;
				btnFontApplyDefault = _btnFontApplyDefault;
				if (btnFontApplyDefault != null)
				{
					btnFontApplyDefault.Click += handler;
				}
			}
		}

		/// <summary>
		/// A toolbar button despite the mi prefix. Clicking saves the font name and size currently
		/// in the combos as the default.
		/// </summary>
		internal virtual ToolStripButton miFontSetDefault
		{
			get
			{
				return _miFontSetDefault;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler handler = miFontSetDefault_Click;
				ToolStripButton miFontSetDefault = _miFontSetDefault;
				if (miFontSetDefault != null)
				{
					miFontSetDefault.Click -= handler;
				}
				_miFontSetDefault = value;
				miFontSetDefault = _miFontSetDefault;
				if (miFontSetDefault != null)
				{
					miFontSetDefault.Click += handler;
				}
			}
		}

		/// <summary>
		/// Backing delegate of the _ValueChanged event, updated only through the compare-and-swap
		/// accessors below.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _ValueChangedEventHandler _ValueChangedEvent;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private _BeforeImportLoadsEventHandler _BeforeImportLoadsEvent;

		/// <summary>
		/// Separator for PrintSettings and MergeFields. The code passes only its first character to
		/// Split.
		/// </summary>
		private string _delimPipe;

		private string _myName;

		/// <summary>
		/// Settings section under which miFontSetDefault_Click saves the default font name and
		/// size.
		/// </summary>
		private string _sectionKey;

		/// <summary>
		/// Read once in the constructor from gMSWord.WordIsEnabled. While it is false,
		/// ShowSpellCheck does nothing.
		/// </summary>
		private bool _spellCheckEnabled;

		/// <summary>
		/// Font applied by btnFontApplyDefault. It starts as Arial 9 and is replaced by
		/// miFontSetDefault_Click. The size is kept as text and parsed only when applied.
		/// </summary>
		private string _defaultFontName;

		private string _defaultFontSize;

		/// <summary>
		/// Tag texts written into documents. ShowMergeFields lists tags in double brackets, and
		/// _dlgFlds_ListItemSelected rebuilds every chosen item in the same [[...]] form.
		/// </summary>
		private const string _shortDateFmt = "[[Short Date]]";

		private const string _longDateFmt = "[[Long Date]]";

		private const string _newPageFmt = "[[NEW PAGE]]";

		private const string _image1Tag = "[[Image1]]";

		private const string _image2Tag = "[[Image2]]";

		private const string _image3Tag = "[[Image3]]";

		private const string _image4Tag = "[[Image4]]";

		private const string _infoTag1 = "[InfoText1]]";

		private const string _infoTag2 = "[InfoText2]]";

		private const string _infoTag3 = "[InfoText3]]";

		private const string _infoTag4 = "[InfoText4]]";

		private const string _infoTag5 = "[InfoText5]]";

		private const string _infoTag6 = "[InfoText6]]";

		private const string _infoTag7 = "[InfoText7]]";

		private const string _infoTag8 = "[InfoText8]]";

		private const string _infoTag9 = "[InfoText9]]";

		private const string _infoTag10 = "[InfoText10]]";

		private const string _leftBracket = "[[";

		private const string _rightBracket = "]]";

		/// <summary>
		/// Backing field of _dlgFlds. ShowMergeFields creates it lazily and replaces it once it has
		/// been disposed.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private dlgFloater __dlgFlds;

		/// <summary>
		/// Backing field of gScan, created in the constructor and initialized with the control's
		/// handle in SetupInterface.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private objScanner _gScan;

		/// <summary>
		/// Backing field of the editor. It is created in the constructor and added to pnlPage in
		/// SetupInterface.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CtrlRTFI __richTxtCtrl;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private PrintDocument _PrintDocument1;

		/// <summary>
		/// Kept as a plain field because no events are handled on it. ShowPageSetupDlg points it at
		/// PrintDocument1 each time it opens.
		/// </summary>
		private PageSetupDialog PageSetupDialog1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private dlgPrintPreview _myPreview;

		/// <summary>
		/// Character index where the next printed page starts. BeginPrint resets it to 0 and each
		/// PrintPage advances it.
		/// </summary>
		private int _checkPrint;

		/// <summary>
		/// Chooses which shortcut repeats a search. True lets Ctrl+F rerun FindText; false lets
		/// Ctrl+H rerun FindReplaceText. The find and replace buttons set it.
		/// </summary>
		private bool _isUsingFind;

		/// <summary>
		/// Chooses how the preview's mailbox and e-mail actions save the text: true saves rich
		/// text, false saves plain text with a .txt extension.
		/// </summary>
		private bool _textIsRTF;

		/// <summary>
		/// Used as the temp file prefix for mailbox and e-mail attachments and as the e-mail
		/// subject. When empty, "Document1" and a fixed subject are used instead.
		/// </summary>
		private string _documentName;

		/// <summary>
		/// An empty value means the next find or replace prompts for text; otherwise the search
		/// continues past the current selection. A miss clears it, and so do the toolbar buttons.
		/// </summary>
		private string _searchText;

		private string _replaceText;

		/// <summary>
		/// Records the last search outcome: "find", "replace", or empty after a miss.
		/// </summary>
		private string _findAction;

		private string _mergeTbl;

		/// <summary>
		/// Pipe-separated field names offered after the fixed tags in the field list.
		/// </summary>
		private string _mergeFields;

		/// <summary>
		/// False during SetupRTFControl and while _richTxtCtrl_SelectionChanged updates the combos.
		/// While it is false, combo edits leave the text alone and ShowMergeFields returns at once.
		/// </summary>
		private bool _isLoaded;

		private bool _isEnabled;

		/// <summary>
		/// Set by btnMergeFlds_Click and cleared by CloseMergeFields. ShowMergeFields opens the
		/// list only while it is true.
		/// </summary>
		private bool _allowFields;

		/// <summary>
		/// Margins are kept in hundredths of an inch, as PrintDocument margins use them.
		/// PageSizeChanged also uses the same numbers as pixel offsets of the editor inside
		/// pnlPage, so 100 prints a one-inch margin and insets the editor by 100 pixels.
		/// </summary>
		private int _rightMargin;

		private int _leftMargin;

		private int _topMargin;

		private int _btmMargin;

		/// <summary>
		/// A value of 1 means landscape and any other value portrait, both for printing and for the
		/// 1100- or 850-pixel page width.
		/// </summary>
		private int _orientation;

		/// <summary>
		/// Set through IsEditingRTFField, which also hides the merge fields button while it is
		/// true.
		/// </summary>
		private bool _isEditingRTFField;

		private bool _isEditingDocument;

		/// <summary>
		/// Filled in the constructor from mData.SystemFields. Because it is a string, the exclusion
		/// test in ShowMergeFields is a substring match.
		/// </summary>
		private string _sysFields;

		/// <summary>
		/// A value of 10 marks that the previous key seen by this control was Control; any key not
		/// handled by the switch resets it to 0. _richTxtCtrlKeyDownCtrl does the same for keys
		/// seen by the editor.
		/// </summary>
		private int _ctrlRTFKeyDownCtrl;

		private int _richTxtCtrlKeyDownCtrl;
		
		[AccessedThroughProperty("rtfToolbar")]
		private ToolStrip _rtfToolbar;

		[AccessedThroughProperty("btnPgSetup")]
		private ToolStripButton _btnPgSetup;

		[AccessedThroughProperty("btnPrint")]
		private ToolStripButton _btnPrint;
		
		[AccessedThroughProperty("sepImport")]
		private ToolStripSeparator _sepImport;

		[AccessedThroughProperty("btnImport")]
		private ToolStripButton _btnImport;

		[AccessedThroughProperty("btnExport")]
		private ToolStripButton _btnExport;
		
		[AccessedThroughProperty("ToolStripSeparator3")]
		private ToolStripSeparator _ToolStripSeparator3;

		[AccessedThroughProperty("btnFont")]
		private ToolStripButton _btnFont;

		[AccessedThroughProperty("btnAlignLeft")]
		private ToolStripButton _btnAlignLeft;

		[AccessedThroughProperty("btnAlignCtr")]
		private ToolStripButton _btnAlignCtr;

		[AccessedThroughProperty("btnAlignRt")]
		private ToolStripButton _btnAlignRt;
		
		[AccessedThroughProperty("ToolStripSeparator4")]
		private ToolStripSeparator _ToolStripSeparator4;

		[AccessedThroughProperty("btnBullets")]
		private ToolStripButton _btnBullets;

		[AccessedThroughProperty("btnBulletsOff")]
		private ToolStripButton _btnBulletsOff;
		
		[AccessedThroughProperty("ToolStripSeparator5")]
		private ToolStripSeparator _ToolStripSeparator5;

		[AccessedThroughProperty("btnIndentLft")]
		private ToolStripButton _btnIndentLft;

		[AccessedThroughProperty("btnIndentRt")]
		private ToolStripButton _btnIndentRt;
		
		[AccessedThroughProperty("ToolStripSeparator6")]
		private ToolStripSeparator _ToolStripSeparator6;

		[AccessedThroughProperty("btnBold")]
		private ToolStripButton _btnBold;

		[AccessedThroughProperty("btnItalic")]
		private ToolStripButton _btnItalic;

		[AccessedThroughProperty("btnUnderline")]
		private ToolStripButton _btnUnderline;

		[AccessedThroughProperty("btnNormal")]
		private ToolStripButton _btnNormal;
		
		[AccessedThroughProperty("ToolStripSeparator7")]
		private ToolStripSeparator _ToolStripSeparator7;

		[AccessedThroughProperty("btnImage")]
		private ToolStripButton _btnImage;
		
		[AccessedThroughProperty("ToolStripSeparator8")]
		private ToolStripSeparator _ToolStripSeparator8;

		[AccessedThroughProperty("btnUndo")]
		private ToolStripButton _btnUndo;

		[AccessedThroughProperty("btnRedo")]
		private ToolStripButton _btnRedo;
		
		[AccessedThroughProperty("ToolStripSeparator9")]
		private ToolStripSeparator _ToolStripSeparator9;

		[AccessedThroughProperty("btnFind")]
		private ToolStripButton _btnFind;

		[AccessedThroughProperty("btnReplace")]
		private ToolStripButton _btnReplace;

		[AccessedThroughProperty("cboFont")]
		private ToolStripComboBox _cboFont;

		[AccessedThroughProperty("cboFontSize")]
		private ToolStripComboBox _cboFontSize;

		[AccessedThroughProperty("btnScan")]
		private ToolStripButton _btnScan;

		[AccessedThroughProperty("mnuScan")]
		private ContextMenuStrip _mnuScan;
		
		[AccessedThroughProperty("ScanImageToolStripMenuItem")]
		private ToolStripMenuItem _ScanImageToolStripMenuItem;
		
		[AccessedThroughProperty("SelectScannerToolStripMenuItem")]
		private ToolStripMenuItem _SelectScannerToolStripMenuItem;
		
		[AccessedThroughProperty("sepMerge")]
		private ToolStripSeparator _sepMerge;

		[AccessedThroughProperty("btnMergeFlds")]
		private ToolStripButton _btnMergeFlds;

		[AccessedThroughProperty("btnSpellCheck")]
		private ToolStripButton _btnSpellCheck;
		
		[AccessedThroughProperty("sepSpCheck")]
		private ToolStripSeparator _sepSpCheck;
		
		[AccessedThroughProperty("txtRTFSpellChk")]
		private RichTextBox _txtRTFSpellChk;
		
		[AccessedThroughProperty("picImage")]
		private PictureBox _picImage;

		[AccessedThroughProperty("btnSpace")]
		private ToolStripButton _btnSpace;
		
		[AccessedThroughProperty("mnuLineSpacing")]
		private ContextMenuStrip _mnuLineSpacing;

		[AccessedThroughProperty("miSpace1")]
		private ToolStripMenuItem _miSpace1;

		[AccessedThroughProperty("miSpace15")]
		private ToolStripMenuItem _miSpace15;

		[AccessedThroughProperty("miSpace2")]
		private ToolStripMenuItem _miSpace2;
		
		[AccessedThroughProperty("pnlPage")]
		private Panel _pnlPage;

		[AccessedThroughProperty("btnReColor")]
		private ToolStripButton _btnReColor;

		[AccessedThroughProperty("btnFontApplyDefault")]
		private ToolStripButton _btnFontApplyDefault;

		[AccessedThroughProperty("miFontSetDefault")]
		private ToolStripButton _miFontSetDefault;

		/// <summary>
		/// Moving the dialog moves its ListItemSelected handler, so only the current field list
		/// inserts tags into the editor.
		/// </summary>
		private dlgFloater _dlgFlds
		{
			get
			{
				return __dlgFlds;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				dlgFloater.ListItemSelectedEventHandler handler = _dlgFlds_ListItemSelected;
				dlgFloater dlgFlds = __dlgFlds;
				if (dlgFlds != null)
				{
					dlgFlds.ListItemSelected -= handler;
				}
				__dlgFlds = value;
				dlgFlds = __dlgFlds;
				if (dlgFlds != null)
				{
					dlgFlds.ListItemSelected += handler;
				}
			}
		}

		/// <summary>
		/// Scanner wrapper. Assigning it moves the ImageScanned handler, which inserts each scanned
		/// file into the editor.
		/// </summary>
		private objScanner gScan
		{
			get
			{
				return _gScan;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				objScanner.ImageScannedEventHandler handler = gScan_ImageScanned;
				objScanner gScan = _gScan;
				if (gScan != null)
				{
					gScan.ImageScanned -= handler;
				}
				_gScan = value;
				gScan = _gScan;
				if (gScan != null)
				{
					gScan.ImageScanned += handler;
				}
			}
		}

		/// <summary>
		/// Assigning a new editor moves all three handlers: ModifiedChanged refreshes the buttons,
		/// KeyDown handles shortcuts, and SelectionChanged syncs the font combos.
		/// </summary>
		private CtrlRTFI _richTxtCtrl
		{
			get
			{
				return __richTxtCtrl;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler modifiedChangedHandler = _richTxtCtrl_ModifiedChanged;
				KeyEventHandler keyDownHandler = _richTxtCtrl_KeyDown;
				EventHandler selectionChangedHandler = _richTxtCtrl_SelectionChanged;
				CtrlRTFI richTxtCtrl = __richTxtCtrl;
				if (richTxtCtrl != null)
				{
					richTxtCtrl.ModifiedChanged -= modifiedChangedHandler;
					richTxtCtrl.KeyDown -= keyDownHandler;
					richTxtCtrl.SelectionChanged -= selectionChangedHandler;
				}
				__richTxtCtrl = value;
				richTxtCtrl = __richTxtCtrl;
				if (richTxtCtrl != null)
				{
					richTxtCtrl.ModifiedChanged += modifiedChangedHandler;
					richTxtCtrl.KeyDown += keyDownHandler;
					richTxtCtrl.SelectionChanged += selectionChangedHandler;
				}
			}
		}

		/// <summary>
		/// Assigning a new document moves both print handlers, so BeginPrint resets the page
		/// counter and PrintPage advances it for whichever document is current.
		/// </summary>
		private PrintDocument PrintDocument1
		{
			get
			{
				return _PrintDocument1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				PrintEventHandler beginPrintHandler = PrintDocument1_BeginPrint;
				PrintPageEventHandler printPageHandler = PrintDocument1_PrintPage;
				PrintDocument printDocument = _PrintDocument1;
				if (printDocument != null)
				{
					printDocument.BeginPrint -= beginPrintHandler;
					printDocument.PrintPage -= printPageHandler;
				}
				_PrintDocument1 = value;
				printDocument = _PrintDocument1;
				if (printDocument != null)
				{
					printDocument.BeginPrint += beginPrintHandler;
					printDocument.PrintPage += printPageHandler;
				}
			}
		}

		/// <summary>
		/// Assigning the preview dialog moves its mailbox and e-mail handlers, which save the
		/// editor's content to a temp file and hand it on.
		/// </summary>
		private dlgPrintPreview myPreview
		{
			get
			{
				return _myPreview;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				dlgPrintPreview.StoreInMailboxEventHandler storeInMailboxHandler = myPreview_StoreInMailbox;
				dlgPrintPreview.SendEmailEventHandler sendEmailHandler = myPreview_SendEmail;
				dlgPrintPreview preview = _myPreview;
				if (preview != null)
				{
					preview.StoreInMailbox -= storeInMailboxHandler;
					preview.SendEmail -= sendEmailHandler;
				}
				_myPreview = value;
				preview = _myPreview;
				if (preview != null)
				{
					preview.StoreInMailbox += storeInMailboxHandler;
					preview.SendEmail += sendEmailHandler;
				}
			}
		}

		/// <summary>
		/// An empty string leaves only the seventeen fixed tags in the list. Names are split on the
		/// pipe character and sorted before display.
		/// </summary>
		internal string MergeFields
		{
			get
			{
				return _mergeFields;
			}
			set
			{
				_mergeFields = value;
			}
		}

		/// <summary>
		/// Write-only property that shows or hides the merge button together with its separator.
		/// </summary>
		internal bool MergeOptionsVisible
		{
			set
			{
				btnMergeFlds.Visible = value;
				sepMerge.Visible = value;
			}
		}

		/// <summary>
		/// Write-only property; while true, the merge fields button is hidden.
		/// </summary>
		internal bool IsEditingRTFField
		{
			set
			{
				_isEditingRTFField = value;
				btnMergeFlds.Visible = !_isEditingRTFField;
			}
		}

		internal bool IsEditingDocument
		{
			set
			{
				_isEditingDocument = value;
			}
		}

		/// <summary>
		/// Reads and writes the editor's RTF markup directly; no copy is kept in this control.
		/// </summary>
		internal string RichTextData
		{
			get
			{
				return _richTxtCtrl.Rtf;
			}
			set
			{
				_richTxtCtrl.Rtf = value;
				// An empty value also clears Text, so the editor shows no leftover plain text.
				if (value.Length == 0)
				{
					_richTxtCtrl.Text = "";
				}
				// The control grows to hold the editor plus the bottom margin but never shrinks.
				// For example, an editor 400 high with a bottom margin of 100 raises a 333-high
				// control to 500, while a 600-high control stays at 600.
				checked
				{
					int neededHeight = _richTxtCtrl.Height + _btmMargin;
					if (Height < neededHeight)
					{
						Height = neededHeight;
					}
				}
			}
		}

		/// <summary>
		/// The editor's plain text, without formatting.
		/// </summary>
		internal string RichTextAsText
		{
			get
			{
				return _richTxtCtrl.Text;
			}
		}

		internal bool TextIsRTF
		{
			get
			{
				return _textIsRTF;
			}
			set
			{
				_textIsRTF = value;
			}
		}

		internal string DocumentName
		{
			get
			{
				return _documentName;
			}
			set
			{
				_documentName = value;
			}
		}

		/// <summary>
		/// Relays out the page only when the value actually changes, so setting the current
		/// orientation again costs nothing.
		/// </summary>
		internal int OrientationSetting
		{
			get
			{
				return _orientation;
			}
			set
			{
				if (value != _orientation)
				{
					_orientation = value;
					PageSizeChanged();
				}
			}
		}

		/// <summary>
		/// Round-trips margins as text in the order right|left|top|bottom.
		/// </summary>
		internal string PrintSettings
		{
			get
			{
				// The getter first refreshes the cached margin fields from the print document, so
				// it reports what the document would print with.
				_leftMargin = PrintDocument1.DefaultPageSettings.Margins.Left;
				_rightMargin = PrintDocument1.DefaultPageSettings.Margins.Right;
				_topMargin = PrintDocument1.DefaultPageSettings.Margins.Top;
				_btmMargin = PrintDocument1.DefaultPageSettings.Margins.Bottom;
				return _rightMargin + "|" + _leftMargin + "|" + _topMargin + "|" + _btmMargin;
			}
			set
			{
				// For example, "100|90|80|70" sets right 100, left 90, top 80 and bottom 70.
				string[] margins = value.Split(_delimPipe[0]);
				// GetUpperBound of 3 or more means at least four parts. A shorter string changes
				// nothing, and parts after the fourth are ignored.
				if (margins.GetUpperBound(0) >= 3)
				{
					// A part that is not numeric keeps that margin's previous value, so
					// "x|90|80|70" leaves the right margin as it was.
					if (Versioned.IsNumeric(margins[0]))
					{
						_rightMargin = Conversions.ToInteger(margins[0]);
					}
					if (Versioned.IsNumeric(margins[1]))
					{
						_leftMargin = Conversions.ToInteger(margins[1]);
					}
					if (Versioned.IsNumeric(margins[2]))
					{
						_topMargin = Conversions.ToInteger(margins[2]);
					}
					if (Versioned.IsNumeric(margins[3]))
					{
						_btmMargin = Conversions.ToInteger(margins[3]);
					}
					// The parsed values are copied into the print document, and the on-screen page
					// is laid out again to match.
					PrintDocument1.DefaultPageSettings.Margins.Left = _leftMargin;
					PrintDocument1.DefaultPageSettings.Margins.Right = _rightMargin;
					PrintDocument1.DefaultPageSettings.Margins.Top = _topMargin;
					PrintDocument1.DefaultPageSettings.Margins.Bottom = _btmMargin;
					PageSizeChanged();
				}
			}
		}

		/// <summary>
		/// Returns the cached field, which PrintSettings, the page setup dialog and the
		/// PrintSettings getter keep up to date.
		/// </summary>
		internal int MarginRight
		{
			get
			{
				return _rightMargin;
			}
		}

		internal int MarginLeft
		{
			get
			{
				return _leftMargin;
			}
		}

		internal int MarginTop
		{
			get
			{
				return _topMargin;
			}
		}

		internal int MarginBottom
		{
			get
			{
				return _btmMargin;
			}
		}

		/// <summary>
		/// Switches the toolbar and the editor together and records the value for the getter.
		/// </summary>
		internal bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				rtfToolbar.Enabled = value;
				_richTxtCtrl.IsEnabled(value);
				_isEnabled = value;
			}
		}

		/// <summary>
		/// Lock-free add and remove: the loop builds a new combined delegate and swaps it in with
		/// CompareExchange. If another thread changed the field in between, it retries against the
		/// value it now sees.
		/// </summary>
		internal event _ValueChangedEventHandler _ValueChanged
		{
			add
			{
				_ValueChangedEventHandler _ValueChangedEventHandler = _ValueChangedEvent;
				_ValueChangedEventHandler _ValueChangedEventHandler2;
				do
				{
					_ValueChangedEventHandler2 = _ValueChangedEventHandler;
					_ValueChangedEventHandler _ValueChangedEventHandler3 = (_ValueChangedEventHandler)Delegate.Combine(_ValueChangedEventHandler2, value);
					_ValueChangedEventHandler = Interlocked.CompareExchange(ref _ValueChangedEvent, _ValueChangedEventHandler3, _ValueChangedEventHandler2);
				}
				while (_ValueChangedEventHandler != _ValueChangedEventHandler2);
			}
			remove
			{
				_ValueChangedEventHandler _ValueChangedEventHandler = _ValueChangedEvent;
				_ValueChangedEventHandler _ValueChangedEventHandler2;
				do
				{
					_ValueChangedEventHandler2 = _ValueChangedEventHandler;
					_ValueChangedEventHandler _ValueChangedEventHandler3 = (_ValueChangedEventHandler)Delegate.Remove(_ValueChangedEventHandler2, value);
					_ValueChangedEventHandler = Interlocked.CompareExchange(ref _ValueChangedEvent, _ValueChangedEventHandler3, _ValueChangedEventHandler2);
				}
				while (_ValueChangedEventHandler != _ValueChangedEventHandler2);
			}
		}

		/// <summary>
		/// The same compare-and-swap loop as _ValueChanged, applied to the import event's delegate.
		/// </summary>
		internal event _BeforeImportLoadsEventHandler _BeforeImportLoads
		{
			add
			{
				_BeforeImportLoadsEventHandler _BeforeImportLoadsEventHandler = _BeforeImportLoadsEvent;
				_BeforeImportLoadsEventHandler _BeforeImportLoadsEventHandler2;
				do
				{
					_BeforeImportLoadsEventHandler2 = _BeforeImportLoadsEventHandler;
					_BeforeImportLoadsEventHandler _value = (_BeforeImportLoadsEventHandler)Delegate.Combine(_BeforeImportLoadsEventHandler2, value);
					_BeforeImportLoadsEventHandler = Interlocked.CompareExchange(ref _BeforeImportLoadsEvent, _value, _BeforeImportLoadsEventHandler2);
				}
				while (_BeforeImportLoadsEventHandler != _BeforeImportLoadsEventHandler2);
			}
			remove
			{
				_BeforeImportLoadsEventHandler _BeforeImportLoadsEventHandler = _BeforeImportLoadsEvent;
				_BeforeImportLoadsEventHandler _BeforeImportLoadsEventHandler2;
				do
				{
					_BeforeImportLoadsEventHandler2 = _BeforeImportLoadsEventHandler;
					_BeforeImportLoadsEventHandler _value = (_BeforeImportLoadsEventHandler)Delegate.Remove(_BeforeImportLoadsEventHandler2, value);
					_BeforeImportLoadsEventHandler = Interlocked.CompareExchange(ref _BeforeImportLoadsEvent, _value, _BeforeImportLoadsEventHandler2);
				}
				while (_BeforeImportLoadsEventHandler != _BeforeImportLoadsEventHandler2);
			}
		}

		/// <summary>
		/// Designer layout. Items go on the toolbar in the order given to AddRange, and the two
		/// context menus are registered with components so Dispose frees them. Assigning each item
		/// through its property is what wires its handler.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlRTFUI));
			rtfToolbar = new System.Windows.Forms.ToolStrip();
			btnPgSetup = new System.Windows.Forms.ToolStripButton();
			btnPrint = new System.Windows.Forms.ToolStripButton();
			sepImport = new System.Windows.Forms.ToolStripSeparator();
			btnImport = new System.Windows.Forms.ToolStripButton();
			btnExport = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			btnFontApplyDefault = new System.Windows.Forms.ToolStripButton();
			miFontSetDefault = new System.Windows.Forms.ToolStripButton();
			cboFont = new System.Windows.Forms.ToolStripComboBox();
			cboFontSize = new System.Windows.Forms.ToolStripComboBox();
			btnSpace = new System.Windows.Forms.ToolStripButton();
			btnReColor = new System.Windows.Forms.ToolStripButton();
			btnFont = new System.Windows.Forms.ToolStripButton();
			btnAlignLeft = new System.Windows.Forms.ToolStripButton();
			btnAlignCtr = new System.Windows.Forms.ToolStripButton();
			btnAlignRt = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			btnBullets = new System.Windows.Forms.ToolStripButton();
			btnBulletsOff = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			btnIndentLft = new System.Windows.Forms.ToolStripButton();
			btnIndentRt = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			btnBold = new System.Windows.Forms.ToolStripButton();
			btnItalic = new System.Windows.Forms.ToolStripButton();
			btnUnderline = new System.Windows.Forms.ToolStripButton();
			btnNormal = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			btnSpellCheck = new System.Windows.Forms.ToolStripButton();
			sepSpCheck = new System.Windows.Forms.ToolStripSeparator();
			btnImage = new System.Windows.Forms.ToolStripButton();
			btnScan = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			btnUndo = new System.Windows.Forms.ToolStripButton();
			btnRedo = new System.Windows.Forms.ToolStripButton();
			ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			btnFind = new System.Windows.Forms.ToolStripButton();
			btnReplace = new System.Windows.Forms.ToolStripButton();
			sepMerge = new System.Windows.Forms.ToolStripSeparator();
			btnMergeFlds = new System.Windows.Forms.ToolStripButton();
			mnuScan = new System.Windows.Forms.ContextMenuStrip(components);
			ScanImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			SelectScannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			txtRTFSpellChk = new System.Windows.Forms.RichTextBox();
			picImage = new System.Windows.Forms.PictureBox();
			mnuLineSpacing = new System.Windows.Forms.ContextMenuStrip(components);
			miSpace1 = new System.Windows.Forms.ToolStripMenuItem();
			miSpace15 = new System.Windows.Forms.ToolStripMenuItem();
			miSpace2 = new System.Windows.Forms.ToolStripMenuItem();
			pnlPage = new System.Windows.Forms.Panel();
			rtfToolbar.SuspendLayout();
			mnuScan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)picImage).BeginInit();
			mnuLineSpacing.SuspendLayout();
			SuspendLayout();
			rtfToolbar.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			rtfToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				btnPgSetup,
				btnPrint,
				sepImport,
				btnImport,
				btnExport,
				ToolStripSeparator3,
				btnFontApplyDefault,
				miFontSetDefault,
				cboFont,
				cboFontSize,
				btnSpace,
				btnReColor,
				btnFont,
				btnAlignLeft,
				btnAlignCtr,
				btnAlignRt,
				ToolStripSeparator4,
				btnBullets,
				btnBulletsOff,
				ToolStripSeparator5,
				btnIndentLft,
				btnIndentRt,
				ToolStripSeparator6,
				btnBold,
				btnItalic,
				btnUnderline,
				btnNormal,
				ToolStripSeparator7,
				btnSpellCheck,
				sepSpCheck,
				btnImage,
				btnScan,
				ToolStripSeparator8,
				btnUndo,
				btnRedo,
				ToolStripSeparator9,
				btnFind,
				btnReplace,
				sepMerge,
				btnMergeFlds
			});
			rtfToolbar.Location = new System.Drawing.Point(0, 0);
			rtfToolbar.Name = "rtfToolbar";
			rtfToolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			rtfToolbar.Size = new System.Drawing.Size(910, 29);
			rtfToolbar.TabIndex = 0;
			rtfToolbar.Text = "ToolStrip1";
			btnPgSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnPgSetup.Image = (System.Drawing.Image)resources.GetObject("btnPgSetup.Image");
			btnPgSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnPgSetup.Name = "btnPgSetup";
			btnPgSetup.Size = new System.Drawing.Size(23, 20);
			btnPgSetup.Text = "Page Setup";
			btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnPrint.Image = (System.Drawing.Image)resources.GetObject("btnPrint.Image");
			btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnPrint.Name = "btnPrint";
			btnPrint.Size = new System.Drawing.Size(23, 20);
			btnPrint.Text = "Preview & Print";
			sepImport.Name = "sepImport";
			sepImport.Size = new System.Drawing.Size(6, 23);
			btnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnImport.Image = (System.Drawing.Image)resources.GetObject("btnImport.Image");
			btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnImport.Name = "btnImport";
			btnImport.Size = new System.Drawing.Size(23, 20);
			btnImport.Text = "Import RTF File";
			btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnExport.Image = (System.Drawing.Image)resources.GetObject("btnExport.Image");
			btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnExport.Name = "btnExport";
			btnExport.Size = new System.Drawing.Size(23, 20);
			btnExport.Text = "Export As RTF File";
			ToolStripSeparator3.Name = "ToolStripSeparator3";
			ToolStripSeparator3.Size = new System.Drawing.Size(6, 23);
			btnFontApplyDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnFontApplyDefault.Image = (System.Drawing.Image)resources.GetObject("btnFontApplyDefault.Image");
			btnFontApplyDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnFontApplyDefault.Name = "btnFontApplyDefault";
			btnFontApplyDefault.Size = new System.Drawing.Size(23, 20);
			btnFontApplyDefault.Text = "Apply Default Font";
			miFontSetDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			miFontSetDefault.Image = (System.Drawing.Image)resources.GetObject("miFontSetDefault.Image");
			miFontSetDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
			miFontSetDefault.Name = "miFontSetDefault";
			miFontSetDefault.Size = new System.Drawing.Size(23, 20);
			miFontSetDefault.Text = "Set Current Font as Default";
			cboFont.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			cboFont.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			cboFont.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cboFont.Name = "cboFont";
			cboFont.Size = new System.Drawing.Size(120, 23);
			cboFontSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			cboFontSize.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			cboFontSize.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cboFontSize.Name = "cboFontSize";
			cboFontSize.Size = new System.Drawing.Size(75, 23);
			btnSpace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnSpace.Image = (System.Drawing.Image)resources.GetObject("btnSpace.Image");
			btnSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnSpace.Name = "btnSpace";
			btnSpace.Size = new System.Drawing.Size(23, 20);
			btnSpace.Text = "Line Spacing";
			btnReColor.BackColor = System.Drawing.Color.WhiteSmoke;
			btnReColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnReColor.Image = (System.Drawing.Image)resources.GetObject("btnReColor.Image");
			btnReColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnReColor.Name = "btnReColor";
			btnReColor.Size = new System.Drawing.Size(23, 20);
			btnReColor.Text = "Change Font Style";
			btnFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnFont.Image = (System.Drawing.Image)resources.GetObject("btnFont.Image");
			btnFont.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnFont.Name = "btnFont";
			btnFont.Size = new System.Drawing.Size(23, 20);
			btnFont.Text = "Change Font Style";
			btnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnAlignLeft.Image = (System.Drawing.Image)resources.GetObject("btnAlignLeft.Image");
			btnAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnAlignLeft.Name = "btnAlignLeft";
			btnAlignLeft.Size = new System.Drawing.Size(23, 20);
			btnAlignLeft.Text = "Align Text Left";
			btnAlignCtr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnAlignCtr.Image = (System.Drawing.Image)resources.GetObject("btnAlignCtr.Image");
			btnAlignCtr.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnAlignCtr.Name = "btnAlignCtr";
			btnAlignCtr.Size = new System.Drawing.Size(23, 20);
			btnAlignCtr.Text = "Align Text Center";
			btnAlignRt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnAlignRt.Image = (System.Drawing.Image)resources.GetObject("btnAlignRt.Image");
			btnAlignRt.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnAlignRt.Name = "btnAlignRt";
			btnAlignRt.Size = new System.Drawing.Size(23, 20);
			btnAlignRt.Text = "Align Text Right";
			ToolStripSeparator4.Name = "ToolStripSeparator4";
			ToolStripSeparator4.Size = new System.Drawing.Size(6, 23);
			btnBullets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnBullets.Image = (System.Drawing.Image)resources.GetObject("btnBullets.Image");
			btnBullets.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnBullets.Name = "btnBullets";
			btnBullets.Size = new System.Drawing.Size(23, 20);
			btnBullets.Text = "Add Bullets";
			btnBulletsOff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnBulletsOff.Image = (System.Drawing.Image)resources.GetObject("btnBulletsOff.Image");
			btnBulletsOff.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnBulletsOff.Name = "btnBulletsOff";
			btnBulletsOff.Size = new System.Drawing.Size(23, 20);
			btnBulletsOff.Text = "Remove Bullets";
			ToolStripSeparator5.Name = "ToolStripSeparator5";
			ToolStripSeparator5.Size = new System.Drawing.Size(6, 23);
			btnIndentLft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnIndentLft.Image = (System.Drawing.Image)resources.GetObject("btnIndentLft.Image");
			btnIndentLft.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnIndentLft.Name = "btnIndentLft";
			btnIndentLft.Size = new System.Drawing.Size(23, 20);
			btnIndentLft.Text = "Indent Left";
			btnIndentRt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnIndentRt.Image = (System.Drawing.Image)resources.GetObject("btnIndentRt.Image");
			btnIndentRt.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnIndentRt.Name = "btnIndentRt";
			btnIndentRt.Size = new System.Drawing.Size(23, 20);
			btnIndentRt.Text = "Indent Right";
			ToolStripSeparator6.Name = "ToolStripSeparator6";
			ToolStripSeparator6.Size = new System.Drawing.Size(6, 23);
			btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnBold.Image = (System.Drawing.Image)resources.GetObject("btnBold.Image");
			btnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnBold.Name = "btnBold";
			btnBold.Size = new System.Drawing.Size(23, 20);
			btnBold.Text = "Bold Font";
			btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnItalic.Image = (System.Drawing.Image)resources.GetObject("btnItalic.Image");
			btnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnItalic.Name = "btnItalic";
			btnItalic.Size = new System.Drawing.Size(23, 20);
			btnItalic.Text = "Italic Font";
			btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnUnderline.Image = (System.Drawing.Image)resources.GetObject("btnUnderline.Image");
			btnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnUnderline.Name = "btnUnderline";
			btnUnderline.Size = new System.Drawing.Size(23, 20);
			btnUnderline.Text = "Underline";
			btnNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnNormal.Image = (System.Drawing.Image)resources.GetObject("btnNormal.Image");
			btnNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnNormal.Name = "btnNormal";
			btnNormal.Size = new System.Drawing.Size(23, 20);
			btnNormal.Text = "Normal Font";
			ToolStripSeparator7.Name = "ToolStripSeparator7";
			ToolStripSeparator7.Size = new System.Drawing.Size(6, 23);
			btnSpellCheck.BackColor = System.Drawing.Color.Yellow;
			btnSpellCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnSpellCheck.Image = (System.Drawing.Image)resources.GetObject("btnSpellCheck.Image");
			btnSpellCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnSpellCheck.Name = "btnSpellCheck";
			btnSpellCheck.Size = new System.Drawing.Size(23, 20);
			btnSpellCheck.Text = "Run Spell Check";
			sepSpCheck.Name = "sepSpCheck";
			sepSpCheck.Size = new System.Drawing.Size(6, 23);
			btnImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnImage.Image = (System.Drawing.Image)resources.GetObject("btnImage.Image");
			btnImage.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnImage.Name = "btnImage";
			btnImage.Size = new System.Drawing.Size(23, 20);
			btnImage.Text = "Insert Image";
			btnScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnScan.Image = (System.Drawing.Image)resources.GetObject("btnScan.Image");
			btnScan.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnScan.Name = "btnScan";
			btnScan.Size = new System.Drawing.Size(23, 20);
			btnScan.Text = "Scan";
			ToolStripSeparator8.Name = "ToolStripSeparator8";
			ToolStripSeparator8.Size = new System.Drawing.Size(6, 23);
			btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnUndo.Image = (System.Drawing.Image)resources.GetObject("btnUndo.Image");
			btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnUndo.Name = "btnUndo";
			btnUndo.Size = new System.Drawing.Size(23, 20);
			btnUndo.Text = "Undo Last Action";
			btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnRedo.Image = (System.Drawing.Image)resources.GetObject("btnRedo.Image");
			btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnRedo.Name = "btnRedo";
			btnRedo.Size = new System.Drawing.Size(23, 20);
			btnRedo.Text = "Redo Last Action";
			ToolStripSeparator9.Name = "ToolStripSeparator9";
			ToolStripSeparator9.Size = new System.Drawing.Size(6, 23);
			btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnFind.Image = (System.Drawing.Image)resources.GetObject("btnFind.Image");
			btnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnFind.Name = "btnFind";
			btnFind.Size = new System.Drawing.Size(23, 20);
			btnFind.Text = "Find Text";
			btnReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnReplace.Image = (System.Drawing.Image)resources.GetObject("btnReplace.Image");
			btnReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnReplace.Name = "btnReplace";
			btnReplace.Size = new System.Drawing.Size(23, 20);
			btnReplace.Text = "Find/Replace Text";
			sepMerge.Name = "sepMerge";
			sepMerge.Size = new System.Drawing.Size(6, 23);
			btnMergeFlds.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			btnMergeFlds.Image = (System.Drawing.Image)resources.GetObject("btnMergeFlds.Image");
			btnMergeFlds.ImageTransparentColor = System.Drawing.Color.Magenta;
			btnMergeFlds.Name = "btnMergeFlds";
			btnMergeFlds.Size = new System.Drawing.Size(23, 20);
			btnMergeFlds.Text = "Show Fields";
			mnuScan.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			mnuScan.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				ScanImageToolStripMenuItem,
				SelectScannerToolStripMenuItem
			});
			mnuScan.Name = "mnuScan";
			mnuScan.Size = new System.Drawing.Size(149, 48);
			ScanImageToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("ScanImageToolStripMenuItem.Image");
			ScanImageToolStripMenuItem.Name = "ScanImageToolStripMenuItem";
			ScanImageToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			ScanImageToolStripMenuItem.Text = "Scan Image";
			SelectScannerToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("SelectScannerToolStripMenuItem.Image");
			SelectScannerToolStripMenuItem.Name = "SelectScannerToolStripMenuItem";
			SelectScannerToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			SelectScannerToolStripMenuItem.Text = "Select Scanner";
			txtRTFSpellChk.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtRTFSpellChk.Location = new System.Drawing.Point(601, 32);
			txtRTFSpellChk.Name = "txtRTFSpellChk";
			txtRTFSpellChk.Size = new System.Drawing.Size(52, 21);
			txtRTFSpellChk.TabIndex = 36;
			txtRTFSpellChk.Text = "";
			txtRTFSpellChk.Visible = false;
			picImage.Image = (System.Drawing.Image)resources.GetObject("picImage.Image");
			picImage.Location = new System.Drawing.Point(659, 32);
			picImage.Name = "picImage";
			picImage.Size = new System.Drawing.Size(29, 30);
			picImage.TabIndex = 320;
			picImage.TabStop = false;
			picImage.Visible = false;
			mnuLineSpacing.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			mnuLineSpacing.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				miSpace1,
				miSpace15,
				miSpace2
			});
			mnuLineSpacing.Name = "mnuScan";
			mnuLineSpacing.Size = new System.Drawing.Size(142, 70);
			miSpace1.Image = (System.Drawing.Image)resources.GetObject("miSpace1.Image");
			miSpace1.Name = "miSpace1";
			miSpace1.Size = new System.Drawing.Size(141, 22);
			miSpace1.Text = "Single Space";
			miSpace15.Image = (System.Drawing.Image)resources.GetObject("miSpace15.Image");
			miSpace15.Name = "miSpace15";
			miSpace15.Size = new System.Drawing.Size(141, 22);
			miSpace15.Text = "1-1/2 Space";
			miSpace2.Image = (System.Drawing.Image)resources.GetObject("miSpace2.Image");
			miSpace2.Name = "miSpace2";
			miSpace2.Size = new System.Drawing.Size(141, 22);
			miSpace2.Text = "Double Space";
			pnlPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			pnlPage.BackColor = System.Drawing.Color.WhiteSmoke;
			pnlPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			pnlPage.Location = new System.Drawing.Point(20, 41);
			pnlPage.Name = "pnlPage";
			pnlPage.Size = new System.Drawing.Size(854, 261);
			pnlPage.TabIndex = 321;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = System.Drawing.Color.White;
			Controls.Add(pnlPage);
			Controls.Add(picImage);
			Controls.Add(txtRTFSpellChk);
			Controls.Add(rtfToolbar);
			Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			ForeColor = System.Drawing.Color.Black;
			base.Name = "ctrlRTFUI";
			Size = new System.Drawing.Size(910, 333);
			rtfToolbar.ResumeLayout(false);
			rtfToolbar.PerformLayout();
			mnuScan.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)picImage).EndInit();
			mnuLineSpacing.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Fields must be set before InitializeComponent and SetupRTFControl run, because layout
		/// reads the margins and orientation and the setup code needs the editor and scanner to
		/// exist.
		/// </summary>
		internal ctrlRTFUI()
		{
			// These two handlers are attached on the control itself. Resize keeps the page laid
			// out, and KeyDown handles shortcuts that reach the control rather than the editor.
			KeyDown += new KeyEventHandler(ctrlRTF_KeyDown);
			Resize += new EventHandler(ctrlRTF_Resize);
			_delimPipe = "|";
			_myName = "ctrlRTF.";
			_sectionKey = "DocWriterSettings";
			// Word availability is read once here, so it does not change for the life of this
			// control.
			_spellCheckEnabled = gMSWord.WordIsEnabled;
			_defaultFontName = "Arial";
			_defaultFontSize = "9";
			_dlgFlds = null;
			// Creating these through their properties wires their events at the same time.
			gScan = new objScanner();
			_richTxtCtrl = new CtrlRTFI();
			PrintDocument1 = new System.Drawing.Printing.PrintDocument();
			PageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			myPreview = new dlgPrintPreview();
			_checkPrint = 0;
			_isUsingFind = false;
			_textIsRTF = true;
			_documentName = "";
			_searchText = "";
			_replaceText = "";
			_findAction = "find";
			_mergeTbl = "";
			_mergeFields = "";
			_isLoaded = false;
			_isEnabled = false;
			_allowFields = false;
			// With four margins of 100, the editor sits 100 pixels inside the page panel on each
			// side and prints with one-inch margins.
			_rightMargin = 100;
			_leftMargin = 100;
			_topMargin = 100;
			_btmMargin = 100;
			_orientation = 0;
			_isEditingRTFField = false;
			_isEditingDocument = false;
			_sysFields = mData.SystemFields;
			// InitializeComponent creates pnlPage and the toolbar, which SetupRTFControl then
			// fills and lays out.
			InitializeComponent();
			SetupRTFControl();
		}

		/// <summary>
		/// Brings the editor into its working state: layout, font lists, print margins and editor
		/// options. It can be called again from outside to redo this setup.
		/// </summary>
		internal void SetupRTFControl()
		{
			try
			{
				// Holding _isLoaded false keeps the combo fills in SetupInterface from restyling
				// the text.
				_isLoaded = false;
				SetupInterface();
				// The print document starts with the cached margins, and landscape is chosen when
				// _orientation is 1.
				System.Drawing.Printing.PageSettings defaultPageSettings = PrintDocument1.DefaultPageSettings;
				defaultPageSettings.Margins.Left = _leftMargin;
				defaultPageSettings.Margins.Right = _rightMargin;
				defaultPageSettings.Margins.Top = _topMargin;
				defaultPageSettings.Margins.Bottom = _btmMargin;
				defaultPageSettings.Landscape = _orientation == 1;
				CtrlRTFI richTxtCtrl = _richTxtCtrl;
				richTxtCtrl.HideSelection = false;
				richTxtCtrl.Rtf = RichTextData;
				richTxtCtrl.HideSelection = false;
				// The caret starts with the editor's own font and color, which SetupInterface set
				// to Arial 9, so new typing matches it.
				richTxtCtrl.SelectionFont = richTxtCtrl.Font;
				richTxtCtrl.SelectionColor = richTxtCtrl.ForeColor;
				richTxtCtrl.WordWrap = true;
				richTxtCtrl.DetectUrls = true;
				richTxtCtrl.AcceptsTab = true;
				richTxtCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
			finally
			{
				// Runs even after an error, so font combo edits always take effect once setup has
				// ended.
				_isLoaded = true;
			}
		}

		/// <summary>
		/// Hosts the editor on the page and fills the font name and size lists. The scanner is
		/// initialized last.
		/// </summary>
		private void SetupInterface()
		{
			int fontSize = 0;
			try
			{
				// The editor must be on pnlPage before PageSizeChanged sizes it relative to the
				// panel.
				pnlPage.Controls.Add(_richTxtCtrl);
				PageSizeChanged();
				_richTxtCtrl.Visible = true;
				_richTxtCtrl.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular);
				System.Windows.Forms.ToolStripComboBox toolStripComboBox = cboFont;
				toolStripComboBox.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular);
				toolStripComboBox.Items.Clear();
				// Lists every installed font family by name, so SelectionChanged can mirror only
				// those names.
				System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
				foreach (System.Drawing.FontFamily family in installedFontCollection.Families)
				{
					toolStripComboBox.Items.Add(family.Name);
				}
				toolStripComboBox = null;
				System.Windows.Forms.ToolStripComboBox toolStripComboBox2 = cboFontSize;
				toolStripComboBox2.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular);
				toolStripComboBox2.Items.Clear();
				// The size list is 6 to 12 in steps of 1, then 14 to 72 in steps of 2: 7 plus 30,
				// for 37 entries. A size such as 13 or 15 is not listed.
				fontSize = 6;
				do
				{
					toolStripComboBox2.Items.Add(fontSize.ToString());
					checked
					{
						fontSize += 1;
					}
				}
				while (fontSize <= 12);
				fontSize = 14;
				do
				{
					toolStripComboBox2.Items.Add(fontSize.ToString());
					checked
					{
						fontSize += 2;
					}
				}
				while (fontSize <= 72);
				toolStripComboBox2 = null;
				// Reading Handle creates the control's window handle if it does not exist yet, so
				// the scanner always gets a real handle.
				gScan.Init(Handle);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Lays out pnlPage as a page and places the editor inside it at the margin offsets. It is
		/// called on resize, orientation change, margin change and page setup.
		/// </summary>
		private void PageSizeChanged()
		{
			int pageWidth = 850;
			try
			{
				// The editor is created before InitializeComponent, so a resize during
				// construction still finds it; when it is null, layout is skipped.
				if (_richTxtCtrl != null)
				{
					if (_orientation == 1)
					{
						pageWidth = 1100;
					}
					Panel panel = pnlPage;
					panel.Width = pageWidth;
					checked
					{
						// The panel fills the control height below its top less 10. For example, a
						// 333-high control with the panel at top 41 gives a height of 282.
						panel.Height = Height - (panel.Top + 10);
						// A control wider than the page centers it. For example, width 1000 with
						// page width 850 gives Left 75; a narrower control pins the panel at 20.
						if (Width > panel.Width)
						{
							panel.Left = (int)Math.Round((double)(Width - panel.Width) / 2.0);
						}
						else
						{
							panel.Left = 20;
						}
						panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
						panel = null;
						CtrlRTFI richTxtCtrl = _richTxtCtrl;
						richTxtCtrl.Top = _topMargin;
						richTxtCtrl.Left = _leftMargin;
						// For example, the 850 portrait width with margins of 100 gives an editor
						// 650 wide. A 282-high panel with top and bottom margins of 100 gives an
						// editor 82 high.
						richTxtCtrl.Width = pageWidth - _leftMargin - _rightMargin;
						richTxtCtrl.Height = pnlPage.Height - _btmMargin - _topMargin;
						richTxtCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Handles shortcuts that reach the user control itself. Control must come as the key just
		/// before the letter, and ValueChanged is raised after every key.
		/// </summary>
		private void ctrlRTF_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				switch (e.KeyCode)
				{
					case System.Windows.Forms.Keys.ControlKey:
						_ctrlRTFKeyDownCtrl = 10;
						break;
					// Ctrl+F does not reset the flag, so further presses of F while Control is
					// held repeat the search. It runs only after the find button has set
					// _isUsingFind.
					case System.Windows.Forms.Keys.F:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							if (_isUsingFind)
							{
								FindText();
							}
						}
						break;
					// Ctrl+H runs only when the replace button was the last search used, and like
					// F it keeps the flag for repeated replaces.
					case System.Windows.Forms.Keys.H:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							if (!_isUsingFind)
							{
								FindReplaceText();
							}
						}
						break;
					case System.Windows.Forms.Keys.B:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							ShowBoldText();
							_ctrlRTFKeyDownCtrl = 0;
						}
						break;
					case System.Windows.Forms.Keys.I:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							ShowItalicText();
							_ctrlRTFKeyDownCtrl = 0;
						}
						break;
					case System.Windows.Forms.Keys.N:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							ShowNormalText();
							_ctrlRTFKeyDownCtrl = 0;
						}
						break;
					case System.Windows.Forms.Keys.U:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							ShowUnderlineText();
							_ctrlRTFKeyDownCtrl = 0;
						}
						break;
					// Ctrl+Z is handled here only; the editor's own key handler has no undo case.
					case System.Windows.Forms.Keys.Z:
						if (_ctrlRTFKeyDownCtrl == 10)
						{
							if (_richTxtCtrl.CanUndo)
							{
								_richTxtCtrl.Undo();
							}
							_ctrlRTFKeyDownCtrl = 0;
						}
						break;
					// Any other key clears the Control marker, so Ctrl, A, B does not make B bold.
					default:
						_ctrlRTFKeyDownCtrl = 0;
						break;
				}
				// Fires for every key, handled or not, with null event arguments.
				_ValueChangedEvent?.Invoke(this, null);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		private void ctrlRTF_Resize(object sender, System.EventArgs e)
		{
			try
			{
				PageSizeChanged();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Opens the floating field list once loading has finished and btnMergeFlds has allowed it.
		/// The list holds the fixed tags followed by the host's merge fields.
		/// </summary>
		private void ShowMergeFields()
		{
			ArrayList arrayList = new ArrayList();
			string listTitle = "Double-Click To Insert A Field";
			try
			{
				// Either flag being off skips the list entirely; CloseMergeFields turns
				// _allowFields off.
				if (!(_isLoaded && _allowFields))
				{
					return;
				}
				// Seventeen fixed tags always come first, in this order, ahead of the merge
				// fields.
				arrayList.Add("[[Short Date]]");
				arrayList.Add("[[Long Date]]");
				arrayList.Add("[[NEW PAGE]]");
				arrayList.Add("[[Image1]]");
				arrayList.Add("[[Image2]]");
				arrayList.Add("[[Image3]]");
				arrayList.Add("[[Image4]]");
				arrayList.Add("[[InfoText1]]");
				arrayList.Add("[[InfoText2]]");
				arrayList.Add("[[InfoText3]]");
				arrayList.Add("[[InfoText4]]");
				arrayList.Add("[[InfoText5]]");
				arrayList.Add("[[InfoText6]]");
				arrayList.Add("[[InfoText7]]");
				arrayList.Add("[[InfoText8]]");
				arrayList.Add("[[InfoText9]]");
				arrayList.Add("[[InfoText10]]");
				if (_mergeFields.Length > 0)
				{
					// Merge fields are sorted alphabetically with Array.Sort before being appended
					// after the fixed tags.
					string[] fieldNames = _mergeFields.Split(_delimPipe[0]);
					checked
					{
						Array.Sort(fieldNames);
						int upperBound = fieldNames.GetUpperBound(0);
						for (int i = 0; i <= upperBound; i++)
						{
							// Contains on a string is a substring test. A field name that appears
							// anywhere inside the system field text is left out, and so is an
							// empty name produced by a leading, trailing or doubled pipe.
							if (!_sysFields.Contains(fieldNames[i]))
							{
								arrayList.Add(fieldNames[i]);
							}
						}
						fieldNames = null;
					}
				}
				// One dialog is reused across clicks and a new one is made only when none exists
				// or the old one has been disposed, so its ListItemSelected wiring goes through
				// the property each time.
				if (_dlgFlds == null)
				{
					_dlgFlds = new dlgFloater();
				}
				else if (_dlgFlds.IsDisposed)
				{
					_dlgFlds = new dlgFloater();
				}
				System.Windows.Forms.Form parentForm = ParentForm;
				// The list title must stay equal to the caption searched for in CloseMergeFields.
				_dlgFlds.ShowFloaterListBox(ref parentForm, arrayList, "", listTitle, null, false, true, false, false, false);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		internal void CloseMergeFields()
		{
			// The window is found by its caption, which must stay equal to the text passed to
			// ShowFloaterListBox; then this editor's field list is closed.
			if (gUtils.FindWindow("Double-Click To Insert A Field"))
			{
				_dlgFlds?.Close();
			}
			// The flag is cleared whether or not the window was found, so the list stays closed
			// until btnMergeFlds is clicked again.
			_allowFields = false;
		}

		private void _dlgFlds_ListItemSelected(string selectedItem)
		{
			// All brackets are stripped and exactly two are added back on each side.
			selectedItem = selectedItem.Replace("[", "");
			selectedItem = selectedItem.Replace("]", "");
			selectedItem = "[[" + selectedItem + "]]";
			// For example, "Long Date" and "[[Long Date]]" both become "[[Long Date]]". The tag
			// goes through the clipboard, replacing its contents, and is pasted over the editor's
			// selection; focus then returns to this control.
			Clipboard.SetText(selectedItem);
			CtrlRTFI richTxtCtrl = _richTxtCtrl;
			richTxtCtrl.Select();
			richTxtCtrl.Paste();
			Select();
		}

		/// <summary>
		/// An empty name does nothing. SaveFile with only a path writes rich text format.
		/// </summary>
		internal void SaveRTFDocument(string fileName)
		{
			if (fileName.Length > 0)
			{
				_richTxtCtrl.SaveFile(fileName);
			}
		}

		/// <summary>
		/// The newFile argument is always overwritten by the open dialog, which starts in the saved
		/// RTF backup folder. An empty result, as on cancel, leaves the current document untouched.
		/// </summary>
		private void ImportRTFFile(string newFile = "")
		{
			string prefRTFBackupFolder = gPrefs.PrefRTFBackupFolder;
			newFile = gDialogs.ShowOpenDialog("Import Rich Text File", ".rtf", prefRTFBackupFolder, false);
			if (newFile.Length > 0)
			{
				// Listeners hear the import before the page is cleared, so they can still read the
				// old content; the clear then resets Modified before the file loads.
				_BeforeImportLoadsEvent?.Invoke();
				ClearPage();
				_richTxtCtrl.LoadFile(newFile, RichTextBoxStreamType.RichText);
			}
		}

		/// <summary>
		/// Each print or preview run starts again from character 0.
		/// </summary>
		private void PrintDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
			_checkPrint = 0;
		}

		private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			// pageStart remembers where this page began, so the check below can tell whether the
			// page placed any text.
			int pageStart = _checkPrint;
			_checkPrint = _richTxtCtrl.Print(_checkPrint, _richTxtCtrl.TextLength, e);
			// More pages are requested only while the returned index is short of the text length,
			// so a document that fits on one page prints exactly one page. A page that placed no
			// text (where EM_FORMATRANGE is not answered, as under Mono) ends the job instead of
			// asking for pages without end.
			if (_checkPrint < _richTxtCtrl.TextLength && _checkPrint > pageStart)
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}
		}

		/// <summary>
		/// Import, page setup and print are switched on, then print is switched off again while the
		/// editor's Rtf is empty.
		/// </summary>
		private void SetButtons()
		{
			btnImport.Enabled = true;
			btnPgSetup.Enabled = true;
			btnPrint.Enabled = true;
			if (_richTxtCtrl.Rtf.Length == 0)
			{
				btnPrint.Enabled = false;
			}
		}

		/// <summary>
		/// Clearing also resets Modified, and the buttons are refreshed for the empty page.
		/// </summary>
		private void ClearPage()
		{
			_richTxtCtrl.Clear();
			_richTxtCtrl.Modified = false;
			SetButtons();
		}

		/// <summary>
		/// Seeds the dialog from the cached margins and orientation. On OK, paper size, margins and
		/// landscape are copied into the print document and the cached fields, and the page is laid
		/// out again.
		/// </summary>
		private void ShowPageSetupDlg()
		{
			bool isLandscape = _orientation == 1;
			System.Windows.Forms.PageSetupDialog pageSetupDialog1 = PageSetupDialog1;
			pageSetupDialog1.Document = PrintDocument1;
			pageSetupDialog1.PageSettings.Margins.Left = _leftMargin;
			pageSetupDialog1.PageSettings.Margins.Right = _rightMargin;
			pageSetupDialog1.PageSettings.Margins.Top = _topMargin;
			pageSetupDialog1.PageSettings.Margins.Bottom = _btmMargin;
			pageSetupDialog1.PageSettings.Landscape = isLandscape;
			// Cancel leaves the print document, the cached fields and the layout unchanged.
			if (pageSetupDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				PrintDocument1.DefaultPageSettings.PaperSize = pageSetupDialog1.PageSettings.PaperSize;
				PrintDocument1.DefaultPageSettings.Margins.Left = pageSetupDialog1.PageSettings.Margins.Left;
				PrintDocument1.DefaultPageSettings.Margins.Right = pageSetupDialog1.PageSettings.Margins.Right;
				PrintDocument1.DefaultPageSettings.Margins.Top = pageSetupDialog1.PageSettings.Margins.Top;
				PrintDocument1.DefaultPageSettings.Margins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
				PrintDocument1.DefaultPageSettings.Landscape = pageSetupDialog1.PageSettings.Landscape;
				_leftMargin = pageSetupDialog1.PageSettings.Margins.Left;
				_rightMargin = pageSetupDialog1.PageSettings.Margins.Right;
				_topMargin = pageSetupDialog1.PageSettings.Margins.Top;
				_btmMargin = pageSetupDialog1.PageSettings.Margins.Bottom;
				// Orientation is rebuilt from the dialog's landscape flag: 1 for landscape, 0
				// otherwise.
				_orientation = 0;
				if (pageSetupDialog1.PageSettings.Landscape)
				{
					_orientation = 1;
				}
				PageSizeChanged();
			}
		}

		/// <summary>
		/// Saves the editor to a temp file and adds that file to the mailbox. The name prefix is
		/// _documentName, or "Document1" when it is empty.
		/// </summary>
		private void myPreview_StoreInMailbox(bool attachAsWordDoc)
		{
			string tempFile = "";
			string prefix = "Document1";
			string ext = ".rtf";
			try
			{
				if (_documentName.Length > 0)
				{
					prefix = _documentName;
				}
				// In RTF mode the content is always written as rich text; asking for a Word
				// attachment changes only the file extension to .doc. Plain mode writes text to a
				// .txt file.
				if (_textIsRTF)
				{
					if (attachAsWordDoc)
					{
						ext = ".doc";
					}
					tempFile = gFiles.CreateTempDirTempFile(ext, prefix, "");
					_richTxtCtrl.SaveFile(tempFile);
				}
				else
				{
					tempFile = gFiles.CreateTempDirTempFile(".txt", prefix, "");
					_richTxtCtrl.SaveFile(tempFile, RichTextBoxStreamType.PlainText);
				}
				// Failures while saving or adding are logged without further notice to the user.
				gMailbox.AddFileToMailbox(tempFile, "", "");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Saves the editor to a temp file in the same way as the mailbox action and passes it as
		/// the only attachment of a new HTML message.
		/// </summary>
		private void myPreview_SendEmail(bool attachAsWordDocument = false)
		{
			string tempFile = "";
			string prefix = "Document1";
			string subject = "See Attached File";
			string ext = ".rtf";
			try
			{
				if (_documentName.Length > 0)
				{
					prefix = _documentName;
					subject = _documentName;
				}
				if (_textIsRTF)
				{
					if (attachAsWordDocument)
					{
						ext = ".doc";
					}
					tempFile = gFiles.CreateTempDirTempFile(ext, prefix, "");
					_richTxtCtrl.SaveFile(tempFile);
				}
				else
				{
					tempFile = gFiles.CreateTempDirTempFile(".txt", prefix, "");
					_richTxtCtrl.SaveFile(tempFile, RichTextBoxStreamType.PlainText);
				}
				ArrayList arrayList = new ArrayList();
				arrayList.Add(tempFile);
				// A false result from the send plays the exclamation sound; nothing else reports
				// the failure.
				if (!gMSOutlook.SendEmailMessage("", subject, "", arrayList, "", "", true, "HTML"))
				{
					My.MyProject.Computer.Audio.PlaySystemSound(System.Media.SystemSounds.Exclamation);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Asks for an RTF file name. An empty result skips saving, otherwise the editor's content
		/// is written as rich text.
		/// </summary>
		private void ExportFile()
		{
			string fileName = gDialogs.ShowSaveDialog("Export Document as RTF File", ".rtf", "", "", true, "");
			if (fileName.Length > 0)
			{
				_richTxtCtrl.SaveFile(fileName);
			}
		}

		/// <summary>
		/// Any change to the editor's Modified flag refreshes the print button's state.
		/// </summary>
		private void _richTxtCtrl_ModifiedChanged(object sender, System.EventArgs e)
		{
			SetButtons();
		}

		/// <summary>
		/// The color dialog starts from the selection's color. The result is applied to the
		/// selection and kept in btnReColor's BackColor for later clicks of that button.
		/// </summary>
		private void ShowFontColor()
		{
			try
			{
				_richTxtCtrl.SelectionColor = gDialogs.ShowColorDialog(_richTxtCtrl.SelectionColor, true);
				btnReColor.BackColor = _richTxtCtrl.SelectionColor;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Reapplies the color last chosen through ShowFontColor to the current selection, starting
		/// from WhiteSmoke before any choice.
		/// </summary>
		private void ApplySelectionColor()
		{
			try
			{
				_richTxtCtrl.SelectionColor = btnReColor.BackColor;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		private void cboFont_TextChanged(object sender, System.EventArgs e)
		{
			UpdateSelectionFont();
		}

		private void cboFontSize_TextChanged(object sender, System.EventArgs e)
		{
			UpdateSelectionFont();
		}

		/// <summary>
		/// Applies the font from the combos to the selection. Errors are only recorded as the
		/// project error and not logged.
		/// </summary>
		private void UpdateSelectionFont()
		{
			try
			{
				// Clearing first means a stale project error from an earlier call is not left
				// behind on success.
				ProjectData.ClearProjectError();
				if (_isLoaded)
				{
					_richTxtCtrl.SelectionFont = GetCurrentFont();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Builds a font from the combo name and size with the style of the selection. When the
		/// selection mixes fonts and SelectionFont is null, the editor's own font supplies the
		/// style.
		/// </summary>
		private System.Drawing.Font GetCurrentFont()
		{
			System.Drawing.Font font = _richTxtCtrl.SelectionFont;
			if (font == null)
			{
				font = _richTxtCtrl.Font;
			}
			string fontName = cboFont.Text;
			string fontSizeText = cboFontSize.Text;
			int fontSize = 10;
			// For example, size text "14" gives 14, while "" or "abc" gives the fallback 10. The
			// name is taken from the combo as typed.
			if (Versioned.IsNumeric(fontSizeText))
			{
				fontSize = Conversions.ToInteger(fontSizeText);
			}
			return new System.Drawing.Font(fontName, fontSize, font.Style);
		}

		/// <summary>
		/// Toggles italic while keeping bold and underline. Name and size come from the combos
		/// through GetCurrentFont, and the result replaces the selection font.
		/// </summary>
		private void ShowItalicText()
		{
			System.Drawing.Font currentFont = GetCurrentFont();
			System.Drawing.FontStyle fontStyle = (currentFont.Italic ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Italic);
			if (currentFont.Bold)
			{
				fontStyle |= System.Drawing.FontStyle.Bold;
			}
			if (currentFont.Underline)
			{
				fontStyle |= System.Drawing.FontStyle.Underline;
			}
			_richTxtCtrl.SelectionFont = new System.Drawing.Font(currentFont.FontFamily, currentFont.Size, fontStyle);
		}

		/// <summary>
		/// Drops every style to regular but keeps the combo name and size.
		/// </summary>
		private void ShowNormalText()
		{
			System.Drawing.Font currentFont = GetCurrentFont();
			System.Drawing.FontStyle regular = System.Drawing.FontStyle.Regular;
			_richTxtCtrl.SelectionFont = new System.Drawing.Font(currentFont.FontFamily, currentFont.Size, regular);
		}

		/// <summary>
		/// Toggles underline while keeping bold and italic, with name and size taken from the
		/// combos.
		/// </summary>
		private void ShowUnderlineText()
		{
			System.Drawing.Font currentFont = GetCurrentFont();
			System.Drawing.FontStyle fontStyle = (currentFont.Underline ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Underline);
			if (currentFont.Bold)
			{
				fontStyle |= System.Drawing.FontStyle.Bold;
			}
			if (currentFont.Italic)
			{
				fontStyle |= System.Drawing.FontStyle.Italic;
			}
			_richTxtCtrl.SelectionFont = new System.Drawing.Font(currentFont.FontFamily, currentFont.Size, fontStyle);
		}

		/// <summary>
		/// Removes 5 pixels of selection indent and stops at 0. For example, 3 becomes 0 rather
		/// than -2.
		/// </summary>
		private void RightIndentText()
		{
			int indent = _richTxtCtrl.SelectionIndent;
			checked
			{
				indent -= 5;
				if (indent < 0)
				{
					indent = 0;
				}
				_richTxtCtrl.SelectionIndent = indent;
			}
		}

		/// <summary>
		/// Adds 5 pixels of selection indent with no upper limit; checked arithmetic throws only on
		/// integer overflow.
		/// </summary>
		private void LeftIndentText()
		{
			int selectionIndent = _richTxtCtrl.SelectionIndent;
			checked
			{
				_richTxtCtrl.SelectionIndent = selectionIndent + 5;
			}
		}

		/// <summary>
		/// Inserts an image file as a bitmap at the editor's caret. An empty name opens a file
		/// dialog, and a cancelled dialog does nothing.
		/// </summary>
		private void AddImage(string imageFile = "")
		{
			try
			{
				if (imageFile.Length == 0)
				{
					imageFile = gDialogs.ShowOpenDialog("Select Image File", "bmp|jpg|gif", "", false);
				}
				if (imageFile.Length > 0)
				{
					Image dataObject = Image.FromFile(imageFile);
					// The image goes through the clipboard, replacing its contents, and is pasted
					// only if the editor accepts the bitmap format.
					Clipboard.SetDataObject(dataObject);
					DataFormats.Format format = DataFormats.GetFormat(DataFormats.Bitmap);
					if (_richTxtCtrl.CanPaste(format))
					{
						_richTxtCtrl.Paste(format);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Same shortcut handling as ctrlRTF_KeyDown for keys typed in the editor, with its own
		/// Control marker. It has no Ctrl+Z case and does not raise ValueChanged.
		/// </summary>
		private void _richTxtCtrl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.ControlKey:
					_richTxtCtrlKeyDownCtrl = 10;
					break;
				case System.Windows.Forms.Keys.F:
					if (_richTxtCtrlKeyDownCtrl == 10)
					{
						if (_isUsingFind)
						{
							FindText();
						}
					}
					break;
				case System.Windows.Forms.Keys.H:
					if (_richTxtCtrlKeyDownCtrl == 10)
					{
						if (!_isUsingFind)
						{
							FindReplaceText();
						}
					}
					break;
				case System.Windows.Forms.Keys.B:
					if (_richTxtCtrlKeyDownCtrl == 10)
					{
						ShowBoldText();
						_richTxtCtrlKeyDownCtrl = 0;
					}
					break;
				case System.Windows.Forms.Keys.I:
					if (_richTxtCtrlKeyDownCtrl == 10)
					{
						ShowItalicText();
						_richTxtCtrlKeyDownCtrl = 0;
					}
					break;
				case System.Windows.Forms.Keys.N:
					if (_richTxtCtrlKeyDownCtrl == 10)
					{
						ShowNormalText();
						_richTxtCtrlKeyDownCtrl = 0;
					}
					break;
				case System.Windows.Forms.Keys.U:
					if (_richTxtCtrlKeyDownCtrl == 10)
					{
						ShowUnderlineText();
						_richTxtCtrlKeyDownCtrl = 0;
					}
					break;
				default:
					_richTxtCtrlKeyDownCtrl = 0;
					break;
			}
		}

		/// <summary>
		/// Saves the combo font name and size as the default, both to settings and to the fields
		/// used by btnFontApplyDefault.
		/// </summary>
		private void miFontSetDefault_Click(object sender, System.EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();
				string fontName = cboFont.Text;
				string fontSize = cboFontSize.Text;
				// Both combos must hold text. The non-short-circuit & evaluates both lengths,
				// which is harmless because both are plain strings.
				if (fontName.Length > 0 & fontSize.Length > 0)
				{
					gPrefs.SaveSetting(_sectionKey, "DefaultFontName", fontName, false);
					gPrefs.SaveSetting(_sectionKey, "DefaultFontSize", fontSize, false);
					_defaultFontName = fontName;
					_defaultFontSize = fontSize;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Applies the saved default font at regular style to the selection. Nothing happens when
		/// SelectionFont is null, as with a selection of mixed fonts.
		/// </summary>
		private void btnFontApplyDefault_Click(object sender, System.EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();
				if (_defaultFontName.Length > 0 && _defaultFontSize.Length > 0 && _richTxtCtrl.SelectionFont != null)
				{
					_richTxtCtrl.SelectionFont = new System.Drawing.Font(_defaultFontName, Conversions.ToInteger(_defaultFontSize), System.Drawing.FontStyle.Regular);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Replaces one case-sensitive match per call and selects the inserted text. Later calls
		/// with the same search text continue after the previous replacement.
		/// </summary>
		private void FindReplaceText()
		{
			int startPos = 1;
			CompareMethod compare = CompareMethod.Binary;
			// The first call prompts twice, once for the text to find and once for its
			// replacement.
			if (_searchText.Length == 0)
			{
				_searchText = Interaction.InputBox("Enter the text to find and replace; this IS case-sensitive:", "Find Text");
				_replaceText = Interaction.InputBox("Enter the text to replace it with.", "Enter Replacement Text");
			}
			else
			{
				// Continuing calls start two positions after SelectionStart in one-based terms.
				// For example, SelectionStart 10 searches from InStr position 12, which is index
				// 11.
				startPos = checked(_richTxtCtrl.SelectionStart + 2);
			}
			// InStr returns a one-based position, or 0 when there is no match, which is why Select
			// later uses matchPos - 1. For example, "abc" found at the start of the text returns 1 and
			// selects from index 0.
			int matchPos = Strings.InStr(startPos, _richTxtCtrl.Text, _searchText, compare);
			// The call ends silently only when both the search text and the replacement are empty.
			if (!(_searchText.Length > 0 | _replaceText.Length > 0))
			{
				return;
			}
			checked
			{
				// A miss reports the text and resets all search state, so the next call prompts
				// again.
				if (matchPos == 0)
				{
					MessageBox.Show("Text '" + _searchText + "' not found", "Text Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					_findAction = "";
					_searchText = "";
					_replaceText = "";
				}
				else
				{
					// The match is selected and scrolled into view, overwritten with the
					// replacement, and the replacement is selected so the next call can continue
					// after it.
					_richTxtCtrl.Select(matchPos - 1, _searchText.Length);
					_richTxtCtrl.ScrollToCaret();
					_richTxtCtrl.SelectedText = _replaceText;
					_richTxtCtrl.Select(matchPos - 1, _replaceText.Length);
					_findAction = "replace";
				}
			}
		}

		/// <summary>
		/// Selects the next match, ignoring case, and scrolls to it. Later calls with the same
		/// search text continue past the current selection.
		/// </summary>
		private void FindText()
		{
			int startPos = 1;
			// CompareMethod.Text ignores case, so "abc" matches "ABC"; FindReplaceText uses Binary
			// and does not.
			CompareMethod compare = CompareMethod.Text;
			if (_searchText.Length == 0)
			{
				_searchText = Interaction.InputBox("Enter the text to find; this is NOT case-sensitive:", "Find Text");
			}
			else
			{
				startPos = checked(_richTxtCtrl.SelectionStart + 2);
			}
			int matchPos = Strings.InStr(startPos, _richTxtCtrl.Text, _searchText, compare);
			// An empty search text, as when the prompt is left blank or cancelled, ends the call
			// without a message.
			if (!(_searchText.Length > 0))
			{
				return;
			}
			checked
			{
				if (matchPos == 0)
				{
					MessageBox.Show("Text '" + _searchText + "' not found", "Text Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					_findAction = "";
					_searchText = "";
					_replaceText = "";
				}
				else
				{
					_richTxtCtrl.Select(matchPos - 1, _searchText.Length);
					_richTxtCtrl.ScrollToCaret();
					_findAction = "find";
				}
			}
		}

		/// <summary>
		/// Toggles bold on the selection's own font, keeping underline and italic. Unlike the other
		/// style routines, it ignores the combos and does nothing when SelectionFont is null.
		/// </summary>
		private void ShowBoldText()
		{
			if (_richTxtCtrl.SelectionFont != null)
			{
				System.Drawing.Font selectionFont = _richTxtCtrl.SelectionFont;
				System.Drawing.FontStyle fontStyle = (_richTxtCtrl.SelectionFont.Bold ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
				if (selectionFont.Underline)
				{
					fontStyle |= System.Drawing.FontStyle.Underline;
				}
				if (selectionFont.Italic)
				{
					fontStyle |= System.Drawing.FontStyle.Italic;
				}
				_richTxtCtrl.SelectionFont = new System.Drawing.Font(selectionFont.FontFamily, selectionFont.Size, fontStyle);
			}
		}

		private void _richTxtCtrl_SelectionChanged(object sender, System.EventArgs e)
		{
			if (_richTxtCtrl.SelectionFont != null)
			{
				System.Drawing.Font selectionFont = _richTxtCtrl.SelectionFont;
				string name = selectionFont.FontFamily.Name;
				// The combos are updated only for names and rounded sizes they already list.
				// _isLoaded is off meanwhile, so their TextChanged leaves the selection as it is.
				bool wasLoaded = _isLoaded;
				_isLoaded = false;
				if (cboFont.Items.Contains(name))
				{
					cboFont.Text = name;
				}
				checked
				{
					// Math.Round rounds halves to even, so size 10.5 shows as 10 and 12.5 as 12. A
					// size of 13 is not in the list, so the size combo keeps its old text.
					int roundedSize = (int)Math.Round((double)selectionFont.Size);
					if (cboFontSize.Items.Contains(roundedSize.ToString()))
					{
						cboFontSize.Text = roundedSize.ToString();
					}
				}
				_isLoaded = wasLoaded;
			}
		}

		/// <summary>
		/// Switches this control's cursor between the wait cursor and the default cursor.
		/// </summary>
		private void Wait(bool showWait)
		{
			Cursor cursor = Cursors.Default;
			if (showWait)
			{
				cursor = Cursors.WaitCursor;
			}
			Cursor = cursor;
		}

		/// <summary>
		/// Replaces the editor's content with the given RTF and then opens the print preview on it.
		/// Errors are logged and swallowed.
		/// </summary>
		internal void PrintRTFText(string rtfText)
		{
			try
			{
				_richTxtCtrl.Rtf = rtfText;
				ShowPrintPreview();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex, false, "");
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Sets landscape when _orientation is 1, then opens the preview maximized on
		/// PrintDocument1, which drives the BeginPrint and PrintPage handlers.
		/// </summary>
		private void ShowPrintPreview()
		{
			try
			{
				PrintDocument1.DefaultPageSettings.Landscape = _orientation == Conversions.ToDouble("1");
				dlgPrintPreview preview = myPreview;
				preview.IsRichTextDocument = TextIsRTF;
				preview.Document = PrintDocument1;
				preview.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				preview.OpenPage();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		private void btnAlignCtr_Click(object sender, System.EventArgs e)
		{
			_richTxtCtrl.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
		}

		private void btnAlignLeft_Click(object sender, System.EventArgs e)
		{
			_richTxtCtrl.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
		}

		private void btnAlignRt_Click(object sender, System.EventArgs e)
		{
			_richTxtCtrl.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Right;
		}

		private void btnBold_Click(object sender, System.EventArgs e)
		{
			ShowBoldText();
		}

		/// <summary>
		/// BulletIndent is set before bullets are turned on, so new bullets get a 10-pixel indent.
		/// </summary>
		private void btnBullets_Click(object sender, System.EventArgs e)
		{
			_richTxtCtrl.BulletIndent = 10;
			_richTxtCtrl.SelectionBullet = true;
		}

		private void btnBulletsOff_Click(object sender, System.EventArgs e)
		{
			_richTxtCtrl.SelectionBullet = false;
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			ExportFile();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			ShowPrintPreview();
		}

		/// <summary>
		/// Clearing the search text forces a prompt, and _isUsingFind lets later Ctrl+F presses
		/// continue this search.
		/// </summary>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
			_searchText = "";
			_isUsingFind = true;
			FindText();
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			ShowFontColor();
		}

		private void btnReColor_Click(object sender, System.EventArgs e)
		{
			ApplySelectionColor();
		}

		private void btnImage_Click(object sender, System.EventArgs e)
		{
			AddImage("");
		}

		/// <summary>
		/// The menu opens at a fixed point 660 by 30 on the toolbar, not at the button's position.
		/// </summary>
		private void btnScan_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Point point = new System.Drawing.Point(660, 30);
			mnuScan.Show(rtfToolbar, point);
		}

		/// <summary>
		/// Routes by item text with a case-sensitive compare, so these strings must match the menu
		/// item texts set in InitializeComponent; any other item does nothing.
		/// </summary>
		private void mnuScan_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			mnuScan.Close();
			string itemText = e.ClickedItem.Text;
			if (Operators.CompareString(itemText, "Select Scanner", TextCompare: false) != 0)
			{
				if (Operators.CompareString(itemText, "Scan Image", TextCompare: false) == 0)
				{
					gScan.StartScanner();
				}
			}
			else
			{
				gScan.SelectScanner();
			}
		}

		/// <summary>
		/// Inserts the scanned file only when a name was given and the file exists.
		/// </summary>
		private void gScan_ImageScanned(string fileName)
		{
			if (fileName.Length > 0 && File.Exists(fileName))
			{
				AddImage(fileName);
			}
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			ImportRTFFile();
			SetButtons();
		}

		private void btnIndentLft_Click(object sender, System.EventArgs e)
		{
			LeftIndentText();
		}

		private void btnIndentRt_Click(object sender, System.EventArgs e)
		{
			RightIndentText();
		}

		private void btnItalic_Click(object sender, System.EventArgs e)
		{
			ShowItalicText();
		}

		/// <summary>
		/// Allows the field list and opens it; CloseMergeFields withdraws this permission.
		/// </summary>
		private void btnMergeFlds_Click(object sender, System.EventArgs e)
		{
			_allowFields = true;
			ShowMergeFields();
		}

		private void btnNormal_Click(object sender, System.EventArgs e)
		{
			ShowNormalText();
		}

		private void btnPgSetup_Click(object sender, System.EventArgs e)
		{
			ShowPageSetupDlg();
		}

		private void btnRedo_Click(object sender, System.EventArgs e)
		{
			if (_richTxtCtrl.CanRedo)
			{
				_richTxtCtrl.Redo();
			}
		}

		/// <summary>
		/// Clears both search and replacement so both prompts appear, and switches Ctrl+H on for
		/// repeats.
		/// </summary>
		private void btnReplace_Click(object sender, System.EventArgs e)
		{
			_searchText = "";
			_replaceText = "";
			_isUsingFind = false;
			FindReplaceText();
		}

		private void btnUnderline_Click(object sender, System.EventArgs e)
		{
			ShowUnderlineText();
		}

		private void btnUndo_Click(object sender, System.EventArgs e)
		{
			if (_richTxtCtrl.CanUndo)
			{
				_richTxtCtrl.Undo();
			}
		}

		/// <summary>
		/// The menu opens at a fixed point 317 by 30 on the toolbar.
		/// </summary>
		private void btnSpace_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Point point = new System.Drawing.Point(317, 30);
			mnuLineSpacing.Show(rtfToolbar, point);
		}

		/// <summary>
		/// Resets the selection's character offset to 0.
		/// </summary>
		private void miSpace1_Click(object sender, System.EventArgs e)
		{
			_richTxtCtrl.SelectionCharOffset = 0;
		}

		/// <summary>
		/// Uses half the combo font size, rounded to even, plus 2. For example, size 9 gives
		/// Round(4.5) = 4 and an offset of 6; size 10 gives 7.
		/// </summary>
		private void miSpace15_Click(object sender, System.EventArgs e)
		{
			checked
			{
				int fontSize = (int)Math.Round((double)GetCurrentFont().Size);
				_richTxtCtrl.SelectionCharOffset = (int)Math.Round((double)fontSize / 2.0) + 2;
			}
		}

		/// <summary>
		/// Uses the combo font size plus 2, rounded. For example, size 9 gives an offset of 11.
		/// </summary>
		private void miSpace2_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Font currentFont = GetCurrentFont();
			checked
			{
				_richTxtCtrl.SelectionCharOffset = (int)Math.Round(currentFont.Size + 2f);
			}
		}

		/// <summary>
		/// Any error from the spell check is recorded as the project error without logging.
		/// </summary>
		private void btnSpellCheck_Click(object sender, System.EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();
				ShowSpellCheck(runSpellCheck: true);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Runs only when Word was enabled at construction. The dialog gets both plain text and
		/// RTF, and the editor's RTF is replaced only when the dialog returns true; runSpellCheck
		/// does not affect the result.
		/// </summary>
		private void ShowSpellCheck(bool runSpellCheck)
		{
			try
			{
				if (_spellCheckEnabled)
				{
					string plainText = _richTxtCtrl.Text;
					string rtfText = _richTxtCtrl.Rtf;
					if (gDialogs.ShowSpellCheck(ref plainText, ref rtfText))
					{
						_richTxtCtrl.Rtf = rtfText;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}
	}
}
