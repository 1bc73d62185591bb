using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    partial class dlgDeDuplicate : baseDlg
    {
        private IContainer components;

        public dlgDeDuplicate()
            : base()
        {
            FormClosing += Me_FormClosing;

            //This call is required by the Windows Form Designer.
            _dupCheckFld = "";
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgDeDuplicate));
            this.TableLayoutPanel1 = new TableLayoutPanel();
            this.lstFlds = new CheckedListBox();
            this.cboKeep = new ComboBox();
            this.Label2 = new Label();
            this.Label3 = new Label();
            this.btnDefault = new Button();
            this.ToolStrip1 = new ToolStrip();
            this.btnOK = new ToolStripButton();
            this.sepCancel = new ToolStripSeparator();
            this.btnCancel = new ToolStripButton();
            this.TableLayoutPanel1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.TableLayoutPanel1.ColumnCount = 3;
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.lstFlds, 1, 1);
            this.TableLayoutPanel1.Controls.Add(this.cboKeep, 1, 2);
            this.TableLayoutPanel1.Controls.Add(this.Label2, 0, 1);
            this.TableLayoutPanel1.Controls.Add(this.Label3, 0, 2);
            this.TableLayoutPanel1.Controls.Add(this.btnDefault, 1, 0);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(27, 52);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 4;
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.TableLayoutPanel1.Size = new System.Drawing.Size(528, 397);
            this.TableLayoutPanel1.TabIndex = 0;
            // 
            // lstFlds
            // 
            this.lstFlds.BackColor = System.Drawing.Color.White;
            this.lstFlds.CheckOnClick = true;
            this.lstFlds.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstFlds.ForeColor = System.Drawing.Color.Black;
            this.lstFlds.FormattingEnabled = true;
            this.lstFlds.Location = new System.Drawing.Point(191, 33);
            this.lstFlds.Name = "lstFlds";
            this.lstFlds.Size = new System.Drawing.Size(307, 274);
            this.lstFlds.TabIndex = 1;
            // 
            // cboKeep
            // 
            this.cboKeep.Anchor = AnchorStyles.Left;
            this.cboKeep.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboKeep.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboKeep.BackColor = System.Drawing.Color.White;
            this.cboKeep.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboKeep.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboKeep.ForeColor = System.Drawing.Color.Black;
            this.cboKeep.FormattingEnabled = true;
            this.cboKeep.Location = new System.Drawing.Point(191, 313);
            this.cboKeep.Name = "cboKeep";
            this.cboKeep.Size = new System.Drawing.Size(307, 22);
            this.cboKeep.TabIndex = 2;
            // 
            // Label2
            // 
            this.Label2.Anchor = AnchorStyles.Left;
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.ForeColor = System.Drawing.Color.Black;
            this.Label2.Location = new System.Drawing.Point(3, 106);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(154, 127);
            this.Label2.TabIndex = 56;
            this.Label2.Text = "Check at least one field to compare duplicates";
            // 
            // Label3
            // 
            this.Label3.Anchor = AnchorStyles.Left;
            this.Label3.AutoSize = true;
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.ForeColor = System.Drawing.Color.Black;
            this.Label3.Location = new System.Drawing.Point(3, 316);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(182, 15);
            this.Label3.TabIndex = 57;
            this.Label3.Text = "When Duplicate(s) Found Keep:";
            // 
            // btnDefault
            // 
            this.btnDefault.Anchor = AnchorStyles.None;
            this.btnDefault.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefault.Image = (System.Drawing.Image)resources.GetObject("btnDefault.Image");
            this.btnDefault.Location = new System.Drawing.Point(224, 3);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(240, 24);
            this.btnDefault.TabIndex = 0;
            this.btnDefault.Text = "Select Default 'Duplicate-Check' Field";
            this.btnDefault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDefault.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnDefault.UseVisualStyleBackColor = true;
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Items.AddRange(new ToolStripItem[] { this.btnOK, this.sepCancel, this.btnCancel });
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(567, 25);
            this.ToolStrip1.TabIndex = 1;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 22);
            this.btnOK.Text = "Continue";
            // 
            // sepCancel
            // 
            this.sepCancel.Name = "sepCancel";
            this.sepCancel.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 22);
            this.btnCancel.Text = "Cancel";
            // 
            // dlgDeDuplicate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(567, 455);
            this.ControlBox = false;
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.TableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9f);
            this.MaximizeBox = false;
            this.Name = "dlgDeDuplicate";
            this.ShowIcon = false;
            this.Text = "De-Duplicate Data";
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TableLayoutPanel _TableLayoutPanel1;

        internal virtual TableLayoutPanel TableLayoutPanel1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TableLayoutPanel1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel1 = value;
            }
        }

        private ToolStrip _ToolStrip1;

        internal virtual ToolStrip ToolStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStrip1 = value;
            }
        }

        private ToolStripButton _btnOK;

        internal virtual ToolStripButton btnOK
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnOK;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnOK_Click;
                if (_btnOK != null)
                {
                    _btnOK.Click -= value_Click;
                }

                _btnOK = value;
                if (_btnOK is object)
                {
                    _btnOK.Click += value_Click;
                }
            }
        }

        private ToolStripButton _btnCancel;

        internal virtual ToolStripButton btnCancel
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnCancel;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnCancel_Click;
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= value_Click;
                }

                _btnCancel = value;
                if (_btnCancel is object)
                {
                    _btnCancel.Click += value_Click;
                }
            }
        }

        private ComboBox _cboKeep;

        internal virtual ComboBox cboKeep
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _cboKeep;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboKeep = value;
            }
        }

        private Label _Label2;

        internal virtual Label Label2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        private CheckedListBox _lstFlds;

        internal virtual CheckedListBox lstFlds
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lstFlds;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lstFlds = value;
            }
        }

        private Label _Label3;

        internal virtual Label Label3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }

        private Button _btnDefault;

        internal virtual Button btnDefault
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnDefault;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnDefault_Click;
                if (_btnDefault != null)
                {
                    _btnDefault.Click -= value_Click;
                }

                _btnDefault = value;
                if (_btnDefault is object)
                {
                    _btnDefault.Click += value_Click;
                }
            }
        }

        private ToolStripSeparator _sepCancel;

        internal virtual ToolStripSeparator sepCancel
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _sepCancel;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepCancel = value;
            }
        }
    }
}
