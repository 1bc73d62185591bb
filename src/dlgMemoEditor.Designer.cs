using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
	[DesignerGenerated()]
	internal partial class dlgMemoEditor : baseDlg
	{
		private IContainer components;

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

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgMemoEditor));
			this.TextBox1 = new TextBox();
			this.Label1 = new Label();
			this.ToolStrip1 = new ToolStrip();
			this.btnOK = new ToolStripButton();
			this.sepCancel = new ToolStripSeparator();
			this.btnCancel = new ToolStripButton();
			this.sepFind = new ToolStripSeparator();
			this.btnFindReplace = new ToolStripButton();
			this.btnFindReplaceUndo = new ToolStripButton();
			this.sepEmail = new ToolStripSeparator();
			this.btnPrint = new ToolStripButton();
			this.btnEmail = new ToolStripButton();
			this.sepSpellChk = new ToolStripSeparator();
			this.btnSpellCheck = new ToolStripButton();
			this.btnFormula = new ToolStripButton();
			this.sepSelect = new ToolStripSeparator();
			this.lblSelect = new ToolStripLabel();
			this.cboSelect = new ToolStripComboBox();
			this.mnuDefaults = new ContextMenuStrip(this.components);
			this.miDefaultSet = new ToolStripMenuItem();
			this.baseSep1 = new ToolStripSeparator();
			this.miDefaultClear = new ToolStripMenuItem();
			this.ToolStrip1.SuspendLayout();
			this.mnuDefaults.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBox1
			// 
			this.TextBox1.AcceptsReturn = true;
			this.TextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.TextBox1.BackColor = Color.White;
			this.TextBox1.Font = new Font("Arial", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.TextBox1.ForeColor = Color.Black;
			this.TextBox1.Location = new Point(12, 65);
			this.TextBox1.Multiline = true;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.ScrollBars = ScrollBars.Vertical;
			this.TextBox1.Size = new Size(699, 304);
			this.TextBox1.TabIndex = 0;
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.BackColor = Color.Transparent;
			this.Label1.ForeColor = Color.Black;
			this.Label1.Location = new Point(12, 42);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(201, 15);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "Edit this text, then click 'OK' to return";
			// 
			// ToolStrip1
			// 
			this.ToolStrip1.Items.AddRange(new ToolStripItem[] { this.btnOK, this.sepCancel, this.btnCancel, this.sepFind, this.btnFindReplace, this.btnFindReplaceUndo, this.sepEmail, this.btnPrint, this.btnEmail, this.sepSpellChk, this.btnSpellCheck, this.btnFormula, this.sepSelect, this.lblSelect, this.cboSelect });
			this.ToolStrip1.Location = new Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new Size(727, 25);
			this.ToolStrip1.TabIndex = 6;
			this.ToolStrip1.Text = "ToolStrip1";
			// 
			// btnOK
			// 
			this.btnOK.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnOK.Image = (Image)resources.GetObject("btnOK.Image");
			this.btnOK.ImageTransparentColor = Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(113, 22);
			this.btnOK.Text = "Close/Continue";
			// 
			// sepCancel
			// 
			this.sepCancel.Name = "sepCancel";
			this.sepCancel.Size = new Size(6, 25);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnCancel.ImageTransparentColor = Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(50, 22);
			this.btnCancel.Text = "Cancel";
			// 
			// sepFind
			// 
			this.sepFind.Name = "sepFind";
			this.sepFind.Size = new Size(6, 25);
			// 
			// btnFindReplace
			// 
			this.btnFindReplace.Font = new Font("Arial", 9f);
			this.btnFindReplace.ImageTransparentColor = Color.Magenta;
			this.btnFindReplace.Name = "btnFindReplace";
			this.btnFindReplace.Size = new Size(84, 22);
			this.btnFindReplace.Text = "Find/Replace";
			// 
			// btnFindReplaceUndo
			// 
			this.btnFindReplaceUndo.Font = new Font("Arial", 9f);
			this.btnFindReplaceUndo.ImageTransparentColor = Color.Magenta;
			this.btnFindReplaceUndo.Name = "btnFindReplaceUndo";
			this.btnFindReplaceUndo.Size = new Size(41, 22);
			this.btnFindReplaceUndo.Text = "Undo";
			// 
			// sepEmail
			// 
			this.sepEmail.Name = "sepEmail";
			this.sepEmail.Size = new Size(6, 25);
			// 
			// btnPrint
			// 
			this.btnPrint.Font = new Font("Arial", 9f);
			this.btnPrint.ImageTransparentColor = Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(36, 22);
			this.btnPrint.Text = "Print";
			// 
			// btnEmail
			// 
			this.btnEmail.Font = new Font("Arial", 9f);
			this.btnEmail.ImageTransparentColor = Color.Magenta;
			this.btnEmail.Name = "btnEmail";
			this.btnEmail.Size = new Size(43, 22);
			this.btnEmail.Text = "Email";
			// 
			// sepSpellChk
			// 
			this.sepSpellChk.Name = "sepSpellChk";
			this.sepSpellChk.Size = new Size(6, 25);
			// 
			// btnSpellCheck
			// 
			this.btnSpellCheck.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnSpellCheck.ImageTransparentColor = Color.Magenta;
			this.btnSpellCheck.Name = "btnSpellCheck";
			this.btnSpellCheck.Size = new Size(77, 22);
			this.btnSpellCheck.Text = "Spell Check";
			// 
			// btnFormula
			// 
			this.btnFormula.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnFormula.ImageTransparentColor = Color.Magenta;
			this.btnFormula.Name = "btnFormula";
			this.btnFormula.Size = new Size(64, 22);
			this.btnFormula.Text = "Formulas";
			// 
			// sepSelect
			// 
			this.sepSelect.Name = "sepSelect";
			this.sepSelect.Size = new Size(6, 25);
			// 
			// lblSelect
			// 
			this.lblSelect.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new Size(50, 22);
			this.lblSelect.Text = "Select...";
			// 
			// cboSelect
			// 
			this.cboSelect.BackColor = Color.White;
			this.cboSelect.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSelect.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cboSelect.Name = "cboSelect";
			this.cboSelect.Size = new Size(121, 25);
			// 
			// mnuDefaults
			// 
			this.mnuDefaults.Font = new Font("Arial", 9f);
			this.mnuDefaults.Items.AddRange(new ToolStripItem[] { this.miDefaultSet, this.baseSep1, this.miDefaultClear });
			this.mnuDefaults.Name = "mnuDefaults";
			this.mnuDefaults.Size = new Size(180, 54);
			// 
			// miDefaultSet
			// 
			this.miDefaultSet.Image = (Image)resources.GetObject("miDefaultSet.Image");
			this.miDefaultSet.Name = "miDefaultSet";
			this.miDefaultSet.Size = new Size(179, 22);
			this.miDefaultSet.Text = "Set Default Value";
			// 
			// baseSep1
			// 
			this.baseSep1.Name = "baseSep1";
			this.baseSep1.Size = new Size(176, 6);
			// 
			// miDefaultClear
			// 
			this.miDefaultClear.Image = (Image)resources.GetObject("miDefaultClear.Image");
			this.miDefaultClear.Name = "miDefaultClear";
			this.miDefaultClear.Size = new Size(179, 22);
			this.miDefaultClear.Text = "Clear Default Value";
			// 
			// dlgMemoEditor
			// 
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(727, 389);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.TextBox1);
			this.Controls.Add(this.Label1);
			this.DoubleBuffered = true;
			this.Font = new Font("Arial", 9F);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgMemoEditor";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Text Editor";
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.mnuDefaults.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal virtual TextBox TextBox1
		{
			get
			{
				return _TextBox1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				MouseEventHandler value_MouseUp = new MouseEventHandler(this.TextBox1_MouseUp);
				var withEventsField__TextBox1 = _TextBox1;
				if (withEventsField__TextBox1 != null)
				{
					withEventsField__TextBox1.MouseUp -= value_MouseUp;
				}

				_TextBox1 = value;
				withEventsField__TextBox1 = _TextBox1;
				if (withEventsField__TextBox1 != null)
				{
					withEventsField__TextBox1.MouseUp += value_MouseUp;
				}
			}
		}

		private TextBox _TextBox1;
		internal virtual Label Label1
		{
			get
			{
				return _Label1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label1 = value;
			}
		}

		[AccessedThroughProperty("Label1")]
		private Label _Label1;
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

		[AccessedThroughProperty("ToolStrip1")]
		private ToolStrip _ToolStrip1;
		internal virtual ToolStripButton btnOK
		{
			get
			{
				return _btnOK;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnOK_Click);
				var withEventsField__btnOK = _btnOK;
				if (withEventsField__btnOK != null)
				{
					withEventsField__btnOK.Click -= value_Click;
				}

				_btnOK = value;
				withEventsField__btnOK = _btnOK;
				if (withEventsField__btnOK != null)
				{
					withEventsField__btnOK.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnOK;
		internal virtual ToolStripButton btnCancel
		{
			get
			{
				return _btnCancel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnCancel_Click);
				var withEventsField__btnCancel = _btnCancel;
				if (withEventsField__btnCancel != null)
				{
					withEventsField__btnCancel.Click -= value_Click;
				}

				_btnCancel = value;
				withEventsField__btnCancel = _btnCancel;
				if (withEventsField__btnCancel != null)
				{
					withEventsField__btnCancel.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnCancel;
		internal virtual ToolStripButton btnFormula
		{
			get
			{
				return _btnFormula;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnFormula_Click);
				var withEventsField__btnFormula = _btnFormula;
				if (withEventsField__btnFormula != null)
				{
					withEventsField__btnFormula.Click -= value_Click;
				}

				_btnFormula = value;
				withEventsField__btnFormula = _btnFormula;
				if (withEventsField__btnFormula != null)
				{
					withEventsField__btnFormula.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnFormula;
		internal virtual ToolStripButton btnSpellCheck
		{
			get
			{
				return _btnSpellCheck;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnSpellCheck_Click);
				var withEventsField__btnSpellCheck = _btnSpellCheck;
				if (withEventsField__btnSpellCheck != null)
				{
					withEventsField__btnSpellCheck.Click -= value_Click;
				}

				_btnSpellCheck = value;
				withEventsField__btnSpellCheck = _btnSpellCheck;
				if (withEventsField__btnSpellCheck != null)
				{
					withEventsField__btnSpellCheck.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnSpellCheck;
		internal virtual ToolStripSeparator sepSpellChk
		{
			get
			{
				return _sepSpellChk;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepSpellChk = value;
			}
		}

		[AccessedThroughProperty("sepSpellChk")]
		private ToolStripSeparator _sepSpellChk;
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

		[AccessedThroughProperty("sepEmail")]
		private ToolStripSeparator _sepEmail;
		internal virtual ToolStripButton btnEmail
		{
			get
			{
				return _btnEmail;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnEmail_Click);
				var withEventsField__btnEmail = _btnEmail;
				if (withEventsField__btnEmail != null)
				{
					withEventsField__btnEmail.Click -= value_Click;
				}

				_btnEmail = value;
				withEventsField__btnEmail = _btnEmail;
				if (withEventsField__btnEmail != null)
				{
					withEventsField__btnEmail.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnEmail;
		internal virtual ToolStripSeparator sepSelect
		{
			get
			{
				return _sepSelect;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepSelect = value;
			}
		}

		[AccessedThroughProperty("sepSelect")]
		private ToolStripSeparator _sepSelect;
		internal virtual ToolStripLabel lblSelect
		{
			get
			{
				return _lblSelect;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblSelect = value;
			}
		}

		[AccessedThroughProperty("lblSelect")]
		private ToolStripLabel _lblSelect;
		internal virtual ToolStripComboBox cboSelect
		{
			get
			{
				return _cboSelect;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_SelectedIndexChanged = new EventHandler(this.cboSelect_SelectedIndexChanged);
				var withEventsField__cboSelect = _cboSelect;
				if (withEventsField__cboSelect != null)
				{
					withEventsField__cboSelect.SelectedIndexChanged -= value_SelectedIndexChanged;
				}

				_cboSelect = value;
				withEventsField__cboSelect = _cboSelect;
				if (withEventsField__cboSelect != null)
				{
					withEventsField__cboSelect.SelectedIndexChanged += value_SelectedIndexChanged;
				}
			}
		}

		private ToolStripComboBox _cboSelect;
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

		[AccessedThroughProperty("mnuDefaults")]
		private ContextMenuStrip _mnuDefaults;
		internal virtual ToolStripMenuItem miDefaultSet
		{
			get
			{
				return _miDefaultSet;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.miDefaultSet_Click);
				var withEventsField__miDefaultSet = _miDefaultSet;
				if (withEventsField__miDefaultSet != null)
				{
					withEventsField__miDefaultSet.Click -= value_Click;
				}

				_miDefaultSet = value;
				withEventsField__miDefaultSet = _miDefaultSet;
				if (withEventsField__miDefaultSet != null)
				{
					withEventsField__miDefaultSet.Click += value_Click;
				}
			}
		}

		private ToolStripMenuItem _miDefaultSet;
		internal virtual ToolStripSeparator baseSep1
		{
			get
			{
				return _baseSep1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_baseSep1 = value;
			}
		}

		[AccessedThroughProperty("baseSep1")]
		private ToolStripSeparator _baseSep1;
		internal virtual ToolStripMenuItem miDefaultClear
		{
			get
			{
				return _miDefaultClear;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.miDefaultClear_Click);
				var withEventsField__miDefaultClear = _miDefaultClear;
				if (withEventsField__miDefaultClear != null)
				{
					withEventsField__miDefaultClear.Click -= value_Click;
				}

				_miDefaultClear = value;
				withEventsField__miDefaultClear = _miDefaultClear;
				if (withEventsField__miDefaultClear != null)
				{
					withEventsField__miDefaultClear.Click += value_Click;
				}
			}
		}

		private ToolStripMenuItem _miDefaultClear;
		internal virtual ToolStripSeparator sepFind
		{
			get
			{
				return _sepFind;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepFind = value;
			}
		}

		[AccessedThroughProperty("sepFind")]
		private ToolStripSeparator _sepFind;
		internal virtual ToolStripButton btnFindReplace
		{
			get
			{
				return _btnFindReplace;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnFindReplace_Click);
				var withEventsField__btnFindReplace = _btnFindReplace;
				if (withEventsField__btnFindReplace != null)
				{
					withEventsField__btnFindReplace.Click -= value_Click;
				}

				_btnFindReplace = value;
				withEventsField__btnFindReplace = _btnFindReplace;
				if (withEventsField__btnFindReplace != null)
				{
					withEventsField__btnFindReplace.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnFindReplace;
		internal virtual ToolStripButton btnFindReplaceUndo
		{
			get
			{
				return _btnFindReplaceUndo;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnFindReplaceUndo_Click);
				var withEventsField__btnFindReplaceUndo = _btnFindReplaceUndo;
				if (withEventsField__btnFindReplaceUndo != null)
				{
					withEventsField__btnFindReplaceUndo.Click -= value_Click;
				}

				_btnFindReplaceUndo = value;
				withEventsField__btnFindReplaceUndo = _btnFindReplaceUndo;
				if (withEventsField__btnFindReplaceUndo != null)
				{
					withEventsField__btnFindReplaceUndo.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnFindReplaceUndo;
		internal virtual ToolStripButton btnPrint
		{
			get
			{
				return _btnPrint;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = new EventHandler(this.btnPrint_Click);
				var withEventsField__btnPrint = _btnPrint;
				if (withEventsField__btnPrint != null)
				{
					withEventsField__btnPrint.Click -= value_Click;
				}

				_btnPrint = value;
				withEventsField__btnPrint = _btnPrint;
				if (withEventsField__btnPrint != null)
				{
					withEventsField__btnPrint.Click += value_Click;
				}
			}
		}

		private ToolStripButton _btnPrint;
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

		[AccessedThroughProperty("sepCancel")]
		private ToolStripSeparator _sepCancel;

		public dlgMemoEditor() : base()
		{
			_spellCheckEnabled = false;
			_printCaption = "";
			_defaultValue = "";
			_blankContextMenu = new ContextMenu();
			_undoFindText = "";
			this.InitializeComponent();
		}
	}
}
