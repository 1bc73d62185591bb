/*
 * Builds the layout of a modal "Update Billing History" dialog and exposes each control through a
 * property over a private backing field. The setters for btnOK, btnCancel and txtDate also move
 * their event handler from the old control to the new one. Because InitializeComponent assigns
 * every control through these properties, those assignments are what connect the Click and
 * DoubleClick handlers in the other half of the class. The constructor sets the dialog's two state
 * strings before building the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    [DesignerGenerated()]
    internal partial class dlgBillingHistory : baseDlg
    {

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization;
            // the `is object` test skips a null container.
            if (disposing && components is object)
            {
                components.Dispose();
            }
            // The base class is disposed on both paths, whether or not the component container
            // existed.
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        internal virtual TextBox txtNote
        {
            get
            {
                return _txtNote;
            }

            // Synchronized makes the setter take a lock on this form instance, so two threads
            // cannot swap the control at the same time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtNote = value;
            }
        }

        private TextBox _txtNote;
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

        private ToolTip _ToolTip1;
        internal virtual TableLayoutPanel TableLayoutPanel1
        {
            get
            {
                return _TableLayoutPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel1 = value;
            }
        }

        private TableLayoutPanel _TableLayoutPanel1;
        internal virtual Label lblHelp
        {
            get
            {
                return _lblHelp;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblHelp = value;
            }
        }

        private Label _lblHelp;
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
                // A new delegate is built on each set, but removal still works because delegates
                // with the same target and method compare equal.
                EventHandler value1 = new EventHandler(btnOK_Click);
                if (_btnOK != null)
                {
                    // Detaching from the outgoing button keeps a replaced button from still
                    // calling btnOK_Click.
                    _btnOK.Click -= value1;
                }

                _btnOK = value;
                if (_btnOK != null)
                {
                    // This is where the Continue button gets its handler; the `btnOK = new
                    // ToolStripButton()` line in InitializeComponent runs this setter.
                    _btnOK.Click += value1;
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
                EventHandler value1 = new EventHandler(btnCancel_Click);
                if (_btnCancel != null)
                {
                    // Same swap as btnOK, for the Cancel handler.
                    _btnCancel.Click -= value1;
                }

                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += value1;
                }
            }
        }

        private ToolStripButton _btnCancel;
        internal virtual CheckBox chkAll
        {
            get
            {
                return _chkAll;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkAll = value;
            }
        }

        private CheckBox _chkAll;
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

        private Label _Label1;
        internal virtual Label Label2
        {
            get
            {
                return _Label2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        private Label _Label2;
        internal virtual Label Label3
        {
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        private Label _Label3;
        internal virtual ComboBox cboSend
        {
            get
            {
                return _cboSend;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboSend = value;
            }
        }

        private ComboBox _cboSend;
        internal virtual TextBox txtDocType
        {
            get
            {
                return _txtDocType;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDocType = value;
            }
        }

        private TextBox _txtDocType;
        internal virtual Label Label4
        {
            get
            {
                return _Label4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }

        private Label _Label4;
        internal virtual Label Label5
        {
            get
            {
                return _Label5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label5 = value;
            }
        }

        private Label _Label5;
        internal virtual TextBox txtDate
        {
            get
            {
                return _txtDate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Double-clicking the date box opens the calendar through txtDate_DoubleClick; the
                // handler follows the box when it is replaced.
                EventHandler value1 = new EventHandler(txtDate_DoubleClick);
                if (_txtDate != null)
                {
                    _txtDate.DoubleClick -= value1;
                }

                _txtDate = value;
                if (_txtDate != null)
                {
                    _txtDate.DoubleClick += value1;
                }
            }
        }

        private TextBox _txtDate;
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

        private ToolStripSeparator _sepCancel;

        /// <summary>
        /// The two strings are set first, then the controls are built and their handlers connected.
        /// </summary>
        public dlgBillingHistory() : base()
        {
            // Starts empty, so the dialog returns an empty string unless ValidateInput composes a
            // sentence.
            _billingText = "";
            // Names the preference section that ReadSettings and SaveSettings read and write.
            _sectionKey = "BillingHistory";
            InitializeComponent();
        }

        /// <summary>
        /// Places the controls in a 4-column, 9-row table; each cell is given as (column, row). Row
        /// 0 holds the bold help label across all columns. Rows 1–3 pair the labels "This...",
        /// "was..." and "on..." with the read-only document type, the delivery list and the date,
        /// so the form reads as the sentence ValidateInput builds. Row 4 holds the note, spanning
        /// two columns. Row 5 is a fixed 10-pixel gap, row 6 holds the update-all checkbox, and row
        /// 7 holds its hint. cboSend is a DropDownList, so its text can only be one of its items.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgBillingHistory));
            txtNote = new TextBox();
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
            TableLayoutPanel1 = new TableLayoutPanel();
            lblHelp = new Label();
            Label1 = new Label();
            chkAll = new CheckBox();
            Label2 = new Label();
            Label3 = new Label();
            cboSend = new ComboBox();
            txtDocType = new TextBox();
            Label4 = new Label();
            Label5 = new Label();
            txtDate = new TextBox();
            ToolStrip1 = new ToolStrip();
            btnOK = new ToolStripButton();
            btnCancel = new ToolStripButton();
            sepCancel = new ToolStripSeparator();
            TableLayoutPanel1.SuspendLayout();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // txtNote
            // 
            txtNote.BackColor = Color.White;
            TableLayoutPanel1.SetColumnSpan(txtNote, 2);
            txtNote.ForeColor = Color.Black;
            txtNote.Location = new Point(72, 111);
            txtNote.Multiline = true;
            txtNote.Name = "txtNote";
            txtNote.ScrollBars = ScrollBars.Vertical;
            txtNote.Size = new Size(432, 54);
            txtNote.TabIndex = 3;
            // 
            // TableLayoutPanel1
            // 
            TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TableLayoutPanel1.BackColor = Color.Transparent;
            TableLayoutPanel1.ColumnCount = 4;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            TableLayoutPanel1.Controls.Add(lblHelp, 0, 0);
            TableLayoutPanel1.Controls.Add(Label1, 1, 7);
            TableLayoutPanel1.Controls.Add(txtNote, 1, 4);
            TableLayoutPanel1.Controls.Add(chkAll, 1, 6);
            TableLayoutPanel1.Controls.Add(Label2, 0, 4);
            TableLayoutPanel1.Controls.Add(Label3, 0, 1);
            TableLayoutPanel1.Controls.Add(cboSend, 1, 2);
            TableLayoutPanel1.Controls.Add(txtDocType, 1, 1);
            TableLayoutPanel1.Controls.Add(Label4, 0, 2);
            TableLayoutPanel1.Controls.Add(Label5, 0, 3);
            TableLayoutPanel1.Controls.Add(txtDate, 1, 3);
            TableLayoutPanel1.Location = new Point(25, 42);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 9;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25.0f));
            TableLayoutPanel1.RowStyles.Add(new RowStyle());
            TableLayoutPanel1.Size = new Size(535, 252);
            TableLayoutPanel1.TabIndex = 1;
            // 
            // lblHelp
            // 
            lblHelp.Anchor = AnchorStyles.Left;
            lblHelp.AutoSize = true;
            lblHelp.BackColor = Color.Transparent;
            TableLayoutPanel1.SetColumnSpan(lblHelp, 4);
            lblHelp.Font = new Font("Arial", 9.0f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, (byte)0);
            lblHelp.Location = new Point(3, 5);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new Size(130, 15);
            lblHelp.TabIndex = 115;
            lblHelp.Text = "Add to Billing History:";
            // 
            // Label1
            // 
            Label1.Anchor = AnchorStyles.Left;
            Label1.AutoSize = true;
            Label1.BackColor = Color.Transparent;
            Label1.Font = new Font("Arial", 9.0f, FontStyle.Italic, GraphicsUnit.Point, (byte)0);
            Label1.Location = new Point(72, 208);
            Label1.Name = "Label1";
            Label1.Size = new Size(240, 15);
            Label1.TabIndex = 116;
            Label1.Text = "Uncheck to only update the current Invoice";
            // 
            // chkAll
            // 
            chkAll.Anchor = AnchorStyles.Left;
            chkAll.AutoSize = true;
            TableLayoutPanel1.SetColumnSpan(chkAll, 3);
            chkAll.Location = new Point(72, 181);
            chkAll.Name = "chkAll";
            chkAll.Size = new Size(277, 19);
            chkAll.TabIndex = 4;
            chkAll.Text = "Update ALL Invoices Where Balance Due <> 0";
            chkAll.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            Label2.Anchor = AnchorStyles.Right;
            Label2.BackColor = Color.Transparent;
            Label2.Font = new Font("Arial", 9.0f);
            Label2.Location = new Point(3, 120);
            Label2.Name = "Label2";
            Label2.Size = new Size(63, 35);
            Label2.TabIndex = 117;
            Label2.Text = "Additional Note";
            Label2.TextAlign = ContentAlignment.TopRight;
            // 
            // Label3
            // 
            Label3.Anchor = AnchorStyles.Right;
            Label3.AutoSize = true;
            Label3.BackColor = Color.Transparent;
            Label3.Font = new Font("Arial", 9.0f);
            Label3.Location = new Point(26, 31);
            Label3.Name = "Label3";
            Label3.Size = new Size(40, 15);
            Label3.TabIndex = 118;
            Label3.Text = "This...";
            Label3.TextAlign = ContentAlignment.TopRight;
            // 
            // cboSend
            // 
            cboSend.Anchor = AnchorStyles.Left;
            cboSend.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboSend.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboSend.BackColor = Color.White;
            cboSend.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSend.ForeColor = Color.Black;
            cboSend.FormattingEnabled = true;
            cboSend.Location = new Point(72, 55);
            cboSend.Name = "cboSend";
            cboSend.Size = new Size(277, 23);
            cboSend.TabIndex = 1;
            // 
            // txtDocType
            // 
            txtDocType.BackColor = Color.WhiteSmoke;
            txtDocType.BorderStyle = BorderStyle.FixedSingle;
            txtDocType.ForeColor = Color.Black;
            txtDocType.Location = new Point(72, 28);
            txtDocType.Name = "txtDocType";
            txtDocType.ReadOnly = true;
            txtDocType.Size = new Size(277, 21);
            txtDocType.TabIndex = 0;
            // 
            // Label4
            // 
            Label4.Anchor = AnchorStyles.Right;
            Label4.AutoSize = true;
            Label4.BackColor = Color.Transparent;
            Label4.Font = new Font("Arial", 9.0f);
            Label4.Location = new Point(27, 59);
            Label4.Name = "Label4";
            Label4.Size = new Size(39, 15);
            Label4.TabIndex = 121;
            Label4.Text = "was...";
            Label4.TextAlign = ContentAlignment.TopRight;
            // 
            // Label5
            // 
            Label5.Anchor = AnchorStyles.Right;
            Label5.AutoSize = true;
            Label5.BackColor = Color.Transparent;
            Label5.Font = new Font("Arial", 9.0f);
            Label5.Location = new Point(36, 87);
            Label5.Name = "Label5";
            Label5.Size = new Size(30, 15);
            Label5.TabIndex = 122;
            Label5.Text = "on...";
            Label5.TextAlign = ContentAlignment.TopRight;
            //
            // txtDate
            //
            txtDate.BackColor = Color.White;
            txtDate.ForeColor = Color.Black;
            txtDate.Location = new Point(72, 84);
            txtDate.Name = "txtDate";
            txtDate.Size = new Size(277, 21);
            txtDate.TabIndex = 2;
            // 
            // ToolStrip1
            // 
            ToolStrip1.Items.AddRange(new ToolStripItem[] { btnOK, sepCancel, btnCancel });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new Size(563, 25);
            ToolStrip1.TabIndex = 0;
            ToolStrip1.Text = "ToolStrip1";
            // 
            // btnOK
            // 
            btnOK.Font = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            btnOK.ImageTransparentColor = Color.Magenta;
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(77, 22);
            btnOK.Text = "Continue";
            // 
            // btnCancel
            // 
            btnCancel.Font = new Font("Arial", 9.0f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnCancel.ImageTransparentColor = Color.Magenta;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(50, 22);
            btnCancel.Text = "Cancel";
            // 
            // sepCancel
            // 
            sepCancel.Name = "sepCancel";
            sepCancel.Size = new Size(6, 25);
            // 
            // dlgBillingHistory
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(563, 300);
            ControlBox = false;
            Controls.Add(ToolStrip1);
            Controls.Add(TableLayoutPanel1);
            DoubleBuffered = true;
            Font = new Font("Arial", 9.0f);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgBillingHistory";
            StartPosition = FormStartPosition.Manual;
            Text = "Update Billing History";
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
