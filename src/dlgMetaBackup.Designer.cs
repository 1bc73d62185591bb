namespace BaseCode6
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    internal partial class dlgMetaBackup : baseDlg
    {

        // Form overrides dispose to clean up the component list.
        [global::System.Diagnostics.DebuggerNonUserCode()]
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

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgMetaBackup));
            ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            ContextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(components);
            layoutFlds = new System.Windows.Forms.TableLayoutPanel();
            TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            btnAddTables = new System.Windows.Forms.Button();
            lblTbls = new System.Windows.Forms.Label();
            cboAction = new System.Windows.Forms.ComboBox();
            Label6 = new System.Windows.Forms.Label();
            btnRun = new System.Windows.Forms.Button();
            lstTables = new System.Windows.Forms.CheckedListBox();
            TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            btnNone = new System.Windows.Forms.Button();
            btnAll = new System.Windows.Forms.Button();
            lblDB = new System.Windows.Forms.Label();
            txtFile = new System.Windows.Forms.TextBox();
            btnFile = new System.Windows.Forms.Button();
            lblHelp = new System.Windows.Forms.Label();
            ToolStrip1 = new System.Windows.Forms.ToolStrip();
            btnOK = new System.Windows.Forms.ToolStripButton();
            ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            layoutFlds.SuspendLayout();
            TableLayoutPanel2.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // ContextMenuStrip1
            // 
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // ContextMenuStrip2
            // 
            ContextMenuStrip2.Name = "ContextMenuStrip2";
            ContextMenuStrip2.Size = new System.Drawing.Size(61, 4);
            // 
            // layoutFlds
            // 
            layoutFlds.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            layoutFlds.BackColor = System.Drawing.Color.Transparent;
            layoutFlds.ColumnCount = 5;
            layoutFlds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            layoutFlds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            layoutFlds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            layoutFlds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            layoutFlds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            layoutFlds.Controls.Add(TableLayoutPanel2, 0, 2);
            layoutFlds.Controls.Add(cboAction, 1, 0);
            layoutFlds.Controls.Add(Label6, 0, 0);
            layoutFlds.Controls.Add(btnRun, 1, 4);
            layoutFlds.Controls.Add(lstTables, 1, 2);
            layoutFlds.Controls.Add(TableLayoutPanel1, 3, 2);
            layoutFlds.Controls.Add(lblDB, 0, 1);
            layoutFlds.Controls.Add(txtFile, 1, 1);
            layoutFlds.Controls.Add(btnFile, 3, 1);
            layoutFlds.Controls.Add(lblHelp, 2, 0);
            layoutFlds.Location = new System.Drawing.Point(12, 40);
            layoutFlds.Name = "layoutFlds";
            layoutFlds.RowCount = 6;
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutFlds.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            layoutFlds.Size = new System.Drawing.Size(733, 405);
            layoutFlds.TabIndex = 0;
            // 
            // TableLayoutPanel2
            // 
            TableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            TableLayoutPanel2.ColumnCount = 1;
            TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            TableLayoutPanel2.Controls.Add(btnAddTables, 0, 1);
            TableLayoutPanel2.Controls.Add(lblTbls, 0, 0);
            TableLayoutPanel2.Location = new System.Drawing.Point(3, 144);
            TableLayoutPanel2.Name = "TableLayoutPanel2";
            TableLayoutPanel2.RowCount = 2;
            TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            TableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            TableLayoutPanel2.TabIndex = 2;
            // 
            // btnAddTables
            // 
            btnAddTables.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnAddTables.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnAddTables.Location = new System.Drawing.Point(17, 61);
            btnAddTables.Name = "btnAddTables";
            btnAddTables.Size = new System.Drawing.Size(166, 28);
            btnAddTables.TabIndex = 62;
            btnAddTables.Text = "Add Non-System Tables";
            btnAddTables.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnAddTables.UseVisualStyleBackColor = true;
            // 
            // lblTbls
            // 
            lblTbls.Anchor = System.Windows.Forms.AnchorStyles.None;
            lblTbls.BackColor = System.Drawing.Color.Transparent;
            lblTbls.Cursor = System.Windows.Forms.Cursors.Default;
            lblTbls.Font = new System.Drawing.Font("Arial", 9f);
            lblTbls.ForeColor = System.Drawing.Color.Black;
            lblTbls.Location = new System.Drawing.Point(21, 7);
            lblTbls.Name = "lblTbls";
            lblTbls.Size = new System.Drawing.Size(157, 35);
            lblTbls.TabIndex = 61;
            lblTbls.Text = "Choose System Tables to Backup or Restore\r\n";
            lblTbls.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboAction
            // 
            cboAction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            cboAction.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cboAction.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cboAction.BackColor = System.Drawing.Color.White;
            cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboAction.ForeColor = System.Drawing.Color.Black;
            cboAction.FormattingEnabled = true;
            cboAction.Location = new System.Drawing.Point(209, 3);
            cboAction.Name = "cboAction";
            cboAction.Size = new System.Drawing.Size(175, 23);
            cboAction.TabIndex = 0;
            // 
            // Label6
            // 
            Label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Label6.AutoSize = true;
            Label6.BackColor = System.Drawing.Color.Transparent;
            Label6.Cursor = System.Windows.Forms.Cursors.Default;
            Label6.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            Label6.ForeColor = System.Drawing.Color.Black;
            Label6.Location = new System.Drawing.Point(3, 7);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(89, 15);
            Label6.TabIndex = 58;
            Label6.Text = "Choose Action";
            // 
            // btnRun
            // 
            btnRun.Anchor = System.Windows.Forms.AnchorStyles.None;
            btnRun.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnRun.Location = new System.Drawing.Point(213, 350);
            btnRun.Name = "btnRun";
            btnRun.Size = new System.Drawing.Size(166, 28);
            btnRun.TabIndex = 5;
            btnRun.Text = "Run Selected Action";
            btnRun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnRun.UseVisualStyleBackColor = true;
            // 
            // lstTables
            // 
            layoutFlds.SetColumnSpan(lstTables, 2);
            lstTables.FormattingEnabled = true;
            lstTables.Location = new System.Drawing.Point(209, 64);
            lstTables.Name = "lstTables";
            lstTables.Size = new System.Drawing.Size(418, 260);
            lstTables.TabIndex = 3;
            // 
            // TableLayoutPanel1
            // 
            TableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            TableLayoutPanel1.AutoSize = true;
            TableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            TableLayoutPanel1.ColumnCount = 1;
            TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            TableLayoutPanel1.Controls.Add(btnNone, 0, 1);
            TableLayoutPanel1.Controls.Add(btnAll, 0, 0);
            TableLayoutPanel1.Location = new System.Drawing.Point(633, 162);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 2;
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
            TableLayoutPanel1.Size = new System.Drawing.Size(88, 64);
            TableLayoutPanel1.TabIndex = 4;
            // 
            // btnNone
            // 
            btnNone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnNone.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnNone.Location = new System.Drawing.Point(3, 35);
            btnNone.Name = "btnNone";
            btnNone.Size = new System.Drawing.Size(82, 26);
            btnNone.TabIndex = 1;
            btnNone.Text = "None";
            btnNone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnNone.UseVisualStyleBackColor = true;
            // 
            // btnAll
            // 
            btnAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnAll.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnAll.Location = new System.Drawing.Point(3, 3);
            btnAll.Name = "btnAll";
            btnAll.Size = new System.Drawing.Size(82, 26);
            btnAll.TabIndex = 0;
            btnAll.Text = "All";
            btnAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnAll.UseVisualStyleBackColor = true;
            // 
            // lblDB
            // 
            lblDB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblDB.AutoSize = true;
            lblDB.BackColor = System.Drawing.Color.Transparent;
            lblDB.Cursor = System.Windows.Forms.Cursors.Default;
            lblDB.Font = new System.Drawing.Font("Arial", 9f);
            lblDB.ForeColor = System.Drawing.Color.Black;
            lblDB.Location = new System.Drawing.Point(3, 37);
            lblDB.Name = "lblDB";
            lblDB.Size = new System.Drawing.Size(182, 15);
            lblDB.TabIndex = 64;
            lblDB.Text = "Select Backup/Restore Location";
            // 
            // txtFile
            // 
            txtFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            txtFile.BackColor = System.Drawing.Color.White;
            txtFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            layoutFlds.SetColumnSpan(txtFile, 2);
            txtFile.ForeColor = System.Drawing.Color.Black;
            txtFile.Location = new System.Drawing.Point(209, 34);
            txtFile.Name = "txtFile";
            txtFile.ReadOnly = true;
            txtFile.Size = new System.Drawing.Size(418, 21);
            txtFile.TabIndex = 65;
            // 
            // btnFile
            // 
            btnFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnFile.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnFile.Location = new System.Drawing.Point(636, 32);
            btnFile.Name = "btnFile";
            btnFile.Size = new System.Drawing.Size(82, 26);
            btnFile.TabIndex = 2;
            btnFile.Text = "Browse";
            btnFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnFile.UseVisualStyleBackColor = true;
            // 
            // lblHelp
            // 
            lblHelp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblHelp.AutoSize = true;
            lblHelp.BackColor = System.Drawing.Color.Transparent;
            lblHelp.Cursor = System.Windows.Forms.Cursors.Default;
            lblHelp.Font = new System.Drawing.Font("Arial", 9f);
            lblHelp.ForeColor = System.Drawing.Color.Black;
            lblHelp.Location = new System.Drawing.Point(390, 7);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new System.Drawing.Size(189, 15);
            lblHelp.TabIndex = 66;
            lblHelp.Text = "Select Backup/Restore Database";
            // 
            // ToolStrip1
            // 
            ToolStrip1.Font = new System.Drawing.Font("Arial", 9f);
            ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnOK, ToolStripSeparator1 });
            ToolStrip1.Location = new System.Drawing.Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Size = new System.Drawing.Size(757, 25);
            ToolStrip1.TabIndex = 0;
            ToolStrip1.Text = "Toolstrip1";
            // 
            // btnOK
            // 
            btnOK.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
            btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(60, 22);
            btnOK.Text = "Close";
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // dlgMetaBackup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(757, 457);
            ControlBox = false;
            Controls.Add(ToolStrip1);
            Controls.Add(layoutFlds);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Arial", 9f);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "dlgMetaBackup";
            Text = "System Meta-Data Backup Utilities";
            layoutFlds.ResumeLayout(false);
            layoutFlds.PerformLayout();
            TableLayoutPanel2.ResumeLayout(false);
            TableLayoutPanel1.ResumeLayout(false);
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        internal virtual System.Windows.Forms.ContextMenuStrip ContextMenuStrip1 { get; set; }

        internal virtual System.Windows.Forms.ContextMenuStrip ContextMenuStrip2 { get; set; }

        internal virtual System.Windows.Forms.TableLayoutPanel layoutFlds { get; set; }

        internal virtual System.Windows.Forms.ToolStrip ToolStrip1 { get; set; }

        internal virtual System.Windows.Forms.ToolStripButton btnOK
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnOK;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnOK = _btnOK;
                if (withEventsField_btnOK is object)
                {
                    withEventsField_btnOK.Click -= btnOK_Click;
                }

                _btnOK = value;
                if (_btnOK is object)
                {
                    _btnOK.Click += btnOK_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 { get; set; }

        internal virtual System.Windows.Forms.Label Label6 { get; set; }

        internal virtual System.Windows.Forms.Label lblTbls { get; set; }

        internal virtual System.Windows.Forms.CheckedListBox lstTables { get; set; }

        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel1 { get; set; }

        internal virtual System.Windows.Forms.Button btnNone
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnNone;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnNone = _btnNone;
                if (withEventsField_btnNone is object)
                {
                    withEventsField_btnNone.Click -= btnNone_Click;
                }

                _btnNone = value;
                if (_btnNone is object)
                {
                    _btnNone.Click += btnNone_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button btnAll
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnAll;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnAll = _btnAll;
                if (withEventsField_btnAll is object)
                {
                    withEventsField_btnAll.Click -= btnAll_Click;
                }

                _btnAll = value;
                if (_btnAll is object)
                {
                    _btnAll.Click += btnAll_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Button btnRun
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnRun;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnRun = _btnRun;
                if (withEventsField_btnRun is object)
                {
                    withEventsField_btnRun.Click -= btnRun_Click;
                }

                _btnRun = value;
                if (_btnRun is object)
                {
                    _btnRun.Click += btnRun_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.Label lblDB { get; set; }

        internal virtual System.Windows.Forms.TextBox txtFile { get; set; }

        internal virtual System.Windows.Forms.Button btnFile
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnFile;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnFile = _btnFile;
                if (withEventsField_btnFile is object)
                {
                    withEventsField_btnFile.Click -= btnFile_Click;
                }

                _btnFile = value;
                if (_btnFile is object)
                {
                    _btnFile.Click += btnFile_Click;
                }
            }
        }

        internal virtual System.Windows.Forms.ComboBox cboAction
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _cboAction;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_cboAction = _cboAction;
                if (withEventsField_cboAction is object)
                {
                    withEventsField_cboAction.SelectedValueChanged -= cboAction_SelectedValueChanged;
                }

                _cboAction = value;
                if (_cboAction is object)
                {
                    _cboAction.SelectedValueChanged += cboAction_SelectedValueChanged;
                }
            }
        }

        internal virtual System.Windows.Forms.Label lblHelp { get; set; }

        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel2 { get; set; }

        internal virtual System.Windows.Forms.Button btnAddTables
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _btnAddTables;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnAddTables = _btnAddTables;
                if (withEventsField_btnAddTables is object)
                {
                    withEventsField_btnAddTables.Click -= btnAddTables_Click;
                }

                _btnAddTables = value;
                if (_btnAddTables is object)
                {
                    _btnAddTables.Click += btnAddTables_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnOK;
        private System.Windows.Forms.Button _btnNone;
        private System.Windows.Forms.Button _btnAll;
        private System.Windows.Forms.Button _btnRun;
        private System.Windows.Forms.Button _btnFile;
        private System.Windows.Forms.ComboBox _cboAction;
        private System.Windows.Forms.Button _btnAddTables;
    }
}
