/*
 * Presents a modal dialog for picking a replica database and the tables to copy, and runs
 * replication between that replica and the current database. ShowReplicationSettings fills the
 * controls from stored preferences through ReadSettings, shows the dialog, then writes the
 * controls back through SaveSettings and stores the window placement. All preferences sit under
 * one section key: the checked tables as a pipe-joined string, the last replica path, and a
 * create-new flag stored as "1" or "0". SaveSettings also rebuilds the _repTables list that
 * btnRepLocal_Click passes to mData.ReplicateDatabases, so it runs before each replication started
 * from the dialog. ShowReplicationSettingsAfterConversion instead replicates a caller-supplied
 * table list and then closes the form. Most methods catch their own exceptions and hand them to
 * gLogs.WriteToLog rather than raising them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Modal dialog derived from baseDlg. Controls are created in InitializeComponent, and event
    /// handlers are attached by the property setters further down rather than by += lines in
    /// InitializeComponent.
    /// </summary>
    [DesignerGenerated()]
    internal class dlgReplication : BaseCode6.baseDlg
    {

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even when disposing the component container
            // throws.
            try
            {
                // The container is disposed only on an explicit Dispose call, where disposing is
                // true, and only when one exists. During finalization the managed members are left
                // alone.
                if (disposing && components != null)
                    components.Dispose();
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
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgReplication));
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLogs = new System.Windows.Forms.ToolStripDropDownButton();
            this.miViewLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.miEmailLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.sepEmail = new System.Windows.Forms.ToolStripSeparator();
            this.miRepFolderOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tblPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCurDB = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.chkRepNew = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtReplica = new System.Windows.Forms.TextBox();
            this.btnRepLocal = new System.Windows.Forms.Button();
            this.btnRepOpen = new System.Windows.Forms.Button();
            this.lstTbls = new System.Windows.Forms.CheckedListBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNone = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.ToolStrip1.SuspendLayout();
            this.tblPanel1.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOK, this.ToolStripSeparator1, this.btnLogs });
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(766, 25);
            this.ToolStrip1.TabIndex = 0;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 22);
            this.btnOK.Text = "Close";
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnLogs
            // 
            this.btnLogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miViewLogs, this.miEmailLogs, this.sepEmail, this.miRepFolderOpen });
            this.btnLogs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLogs.Name = "btnLogs";
            this.btnLogs.Size = new System.Drawing.Size(113, 22);
            this.btnLogs.Text = "Replication Logs";
            // 
            // miViewLogs
            // 
            this.miViewLogs.Name = "miViewLogs";
            this.miViewLogs.Size = new System.Drawing.Size(207, 22);
            this.miViewLogs.Text = "View Logs";
            // 
            // miEmailLogs
            // 
            this.miEmailLogs.Name = "miEmailLogs";
            this.miEmailLogs.Size = new System.Drawing.Size(207, 22);
            this.miEmailLogs.Text = "Email Logs";
            // 
            // sepEmail
            // 
            this.sepEmail.Name = "sepEmail";
            this.sepEmail.Size = new System.Drawing.Size(204, 6);
            // 
            // miRepFolderOpen
            // 
            this.miRepFolderOpen.Name = "miRepFolderOpen";
            this.miRepFolderOpen.Size = new System.Drawing.Size(207, 22);
            this.miRepFolderOpen.Text = "Open Replication Folder";
            // 
            // tblPanel1
            // 
            this.tblPanel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.tblPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tblPanel1.ColumnCount = 8;
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20.0F));
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblPanel1.Controls.Add(this.txtCurDB, 1, 2);
            this.tblPanel1.Controls.Add(this.Label5, 0, 0);
            this.tblPanel1.Controls.Add(this.chkRepNew, 5, 3);
            this.tblPanel1.Controls.Add(this.Label1, 1, 1);
            this.tblPanel1.Controls.Add(this.Label2, 1, 3);
            this.tblPanel1.Controls.Add(this.txtReplica, 1, 4);
            this.tblPanel1.Controls.Add(this.btnRepLocal, 6, 7);
            this.tblPanel1.Controls.Add(this.btnRepOpen, 6, 3);
            this.tblPanel1.Controls.Add(this.lstTbls, 3, 6);
            this.tblPanel1.Controls.Add(this.Label3, 2, 6);
            this.tblPanel1.Controls.Add(this.TableLayoutPanel1, 2, 7);
            this.tblPanel1.Location = new System.Drawing.Point(22, 39);
            this.tblPanel1.Name = "tblPanel1";
            this.tblPanel1.RowCount = 9;
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0F));
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0F));
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0F));
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25.0F));
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPanel1.Size = new System.Drawing.Size(732, 361);
            this.tblPanel1.TabIndex = 1;
            // 
            // txtCurDB
            // 
            this.txtCurDB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCurDB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtCurDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tblPanel1.SetColumnSpan(this.txtCurDB, 6);
            this.txtCurDB.ForeColor = System.Drawing.Color.Black;
            this.txtCurDB.Location = new System.Drawing.Point(23, 53);
            this.txtCurDB.Name = "txtCurDB";
            this.txtCurDB.ReadOnly = true;
            this.txtCurDB.Size = new System.Drawing.Size(666, 21);
            this.txtCurDB.TabIndex = 547;
            // 
            // Label5
            // 
            this.Label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label5.AutoSize = true;
            this.tblPanel1.SetColumnSpan(this.Label5, 2);
            this.Label5.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.Label5.Location = new System.Drawing.Point(3, 5);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(70, 15);
            this.Label5.TabIndex = 534;
            this.Label5.Text = "Replication";
            // 
            // chkRepNew
            // 
            this.chkRepNew.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkRepNew.AutoSize = true;
            this.chkRepNew.Location = new System.Drawing.Point(411, 84);
            this.chkRepNew.Name = "chkRepNew";
            this.chkRepNew.Size = new System.Drawing.Size(136, 19);
            this.chkRepNew.TabIndex = 0;
            this.chkRepNew.Tag = "remote";
            this.chkRepNew.Text = "Create New Replica";
            this.chkRepNew.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.Label1.Location = new System.Drawing.Point(23, 30);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(114, 15);
            this.Label1.TabIndex = 535;
            this.Label1.Text = "Current Connection";
            // 
            // Label2
            // 
            this.Label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.Label2.Location = new System.Drawing.Point(23, 86);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(115, 15);
            this.Label2.TabIndex = 536;
            this.Label2.Text = "Replica Connection";
            // 
            // txtReplica
            // 
            this.txtReplica.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtReplica.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtReplica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tblPanel1.SetColumnSpan(this.txtReplica, 6);
            this.txtReplica.ForeColor = System.Drawing.Color.Black;
            this.txtReplica.Location = new System.Drawing.Point(23, 114);
            this.txtReplica.Name = "txtReplica";
            this.txtReplica.ReadOnly = true;
            this.txtReplica.Size = new System.Drawing.Size(666, 21);
            this.txtReplica.TabIndex = 548;
            // 
            // btnRepLocal
            // 
            this.btnRepLocal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRepLocal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnRepLocal.Location = new System.Drawing.Point(573, 229);
            this.btnRepLocal.Name = "btnRepLocal";
            this.btnRepLocal.Size = new System.Drawing.Size(98, 52);
            this.btnRepLocal.TabIndex = 4;
            this.btnRepLocal.Text = "Start Replication";
            this.btnRepLocal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRepLocal.UseVisualStyleBackColor = true;
            // 
            // btnRepOpen
            // 
            this.btnRepOpen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnRepOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnRepOpen.Location = new System.Drawing.Point(553, 80);
            this.btnRepOpen.Name = "btnRepOpen";
            this.btnRepOpen.Size = new System.Drawing.Size(139, 28);
            this.btnRepOpen.TabIndex = 1;
            this.btnRepOpen.Text = "Choose Replica";
            this.btnRepOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRepOpen.UseVisualStyleBackColor = true;
            // 
            // lstTbls
            // 
            this.lstTbls.BackColor = System.Drawing.Color.White;
            this.lstTbls.CheckOnClick = true;
            this.tblPanel1.SetColumnSpan(this.lstTbls, 3);
            this.lstTbls.ForeColor = System.Drawing.Color.Black;
            this.lstTbls.FormattingEnabled = true;
            this.lstTbls.Location = new System.Drawing.Point(266, 161);
            this.lstTbls.Name = "lstTbls";
            this.tblPanel1.SetRowSpan(this.lstTbls, 2);
            this.lstTbls.Size = new System.Drawing.Size(281, 164);
            this.lstTbls.TabIndex = 3;
            // 
            // Label3
            // 
            this.Label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.Label3.Location = new System.Drawing.Point(144, 163);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(90, 15);
            this.Label3.TabIndex = 550;
            this.Label3.Text = "Choose Tables";
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.TableLayoutPanel1.AutoSize = true;
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanel1.Controls.Add(this.btnNone, 1, 0);
            this.TableLayoutPanel1.Controls.Add(this.btnAll, 0, 0);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(144, 186);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 1;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0F));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(116, 32);
            this.TableLayoutPanel1.TabIndex = 2;
            // 
            // btnNone
            // 
            this.btnNone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnNone.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnNone.Location = new System.Drawing.Point(60, 2);
            this.btnNone.Margin = new System.Windows.Forms.Padding(2);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(54, 28);
            this.btnNone.TabIndex = 1;
            this.btnNone.Text = "None";
            this.btnNone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNone.UseVisualStyleBackColor = true;
            // 
            // btnAll
            // 
            this.btnAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAll.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAll.Location = new System.Drawing.Point(2, 2);
            this.btnAll.Margin = new System.Windows.Forms.Padding(2);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(54, 28);
            this.btnAll.TabIndex = 0;
            this.btnAll.Text = "All";
            this.btnAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAll.UseVisualStyleBackColor = true;
            // 
            // dlgReplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(766, 412);
            this.ControlBox = false;
            this.Controls.Add(this.tblPanel1);
            this.Controls.Add(this.ToolStrip1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9.0F);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgReplication";
            this.Text = "Replication Utilities";
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.tblPanel1.ResumeLayout(false);
            this.tblPanel1.PerformLayout();
            this.TableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Properties without event handlers only store the control in their backing field. The
        /// Synchronized attribute on each setter locks the form instance while the field is
        /// replaced.
        /// </summary>
        internal virtual ToolStrip ToolStrip1
        {
            get
            {
                return withEventsField_ToolStrip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_ToolStrip1 = value;
            }
        }

        private ToolStrip withEventsField_ToolStrip1;
        /// <summary>
        /// Setting btnOK moves the Click handler: it is removed from the previous button, if any,
        /// and added to the new one. The assignment in InitializeComponent is therefore what wires
        /// btnOK_Click, and assigning the same button again still leaves exactly one handler
        /// attached.
        /// </summary>
        internal virtual ToolStripButton btnOK
        {
            get
            {
                return _btnOK;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = btnOK_Click;
                if (_btnOK != null)
                {
                    _btnOK.Click -= handler;
                }

                _btnOK = value;
                if (_btnOK != null)
                {
                    _btnOK.Click += handler;
                }
            }
        }

        private ToolStripButton _btnOK;
        internal virtual TableLayoutPanel tblPanel1
        {
            get
            {
                return withEventsField_tblPanel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_tblPanel1 = value;
            }
        }

        private TableLayoutPanel withEventsField_tblPanel1;
        internal virtual Label Label5
        {
            get
            {
                return withEventsField_Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_Label5 = value;
            }
        }

        private Label withEventsField_Label5;
        internal virtual Label Label1
        {
            get
            {
                return withEventsField_Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_Label1 = value;
            }
        }

        private Label withEventsField_Label1;
        internal virtual Label Label2
        {
            get
            {
                return withEventsField_Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_Label2 = value;
            }
        }

        private Label withEventsField_Label2;
        internal virtual TextBox txtCurDB
        {
            get
            {
                return withEventsField_txtCurDB;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_txtCurDB = value;
            }
        }

        private TextBox withEventsField_txtCurDB;
        internal virtual TextBox txtReplica
        {
            get
            {
                return withEventsField_txtReplica;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_txtReplica = value;
            }
        }

        private TextBox withEventsField_txtReplica;
        /// <summary>
        /// Same handler-moving setter as btnOK, wiring btnRepOpen_Click to the Choose Replica
        /// button.
        /// </summary>
        internal virtual Button btnRepOpen
        {
            get
            {
                return _btnRepOpen;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = btnRepOpen_Click;
                if (_btnRepOpen != null)
                {
                    _btnRepOpen.Click -= handler;
                }

                _btnRepOpen = value;
                if (_btnRepOpen != null)
                {
                    _btnRepOpen.Click += handler;
                }
            }
        }

        private Button _btnRepOpen;
        /// <summary>
        /// Same pattern, wiring btnRepLocal_Click, which starts replication.
        /// </summary>
        internal virtual Button btnRepLocal
        {
            get
            {
                return _btnRepLocal;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = btnRepLocal_Click;
                if (_btnRepLocal != null)
                {
                    _btnRepLocal.Click -= handler;
                }

                _btnRepLocal = value;
                if (_btnRepLocal != null)
                {
                    _btnRepLocal.Click += handler;
                }
            }
        }

        private Button _btnRepLocal;
        internal virtual ToolStripSeparator ToolStripSeparator1
        {
            get
            {
                return withEventsField_ToolStripSeparator1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_ToolStripSeparator1 = value;
            }
        }

        private ToolStripSeparator withEventsField_ToolStripSeparator1;
        internal virtual ToolStripDropDownButton btnLogs
        {
            get
            {
                return withEventsField_btnLogs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_btnLogs = value;
            }
        }

        private ToolStripDropDownButton withEventsField_btnLogs;
        /// <summary>
        /// Same pattern, wiring miViewLogs_Click to the View Logs menu item.
        /// </summary>
        internal virtual ToolStripMenuItem miViewLogs
        {
            get
            {
                return _miViewLogs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = miViewLogs_Click;
                if (_miViewLogs != null)
                {
                    _miViewLogs.Click -= handler;
                }

                _miViewLogs = value;
                if (_miViewLogs != null)
                {
                    _miViewLogs.Click += handler;
                }
            }
        }

        private ToolStripMenuItem _miViewLogs;
        internal virtual ToolStripSeparator sepEmail
        {
            get
            {
                return withEventsField_sepEmail;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_sepEmail = value;
            }
        }

        private ToolStripSeparator withEventsField_sepEmail;
        /// <summary>
        /// Same pattern, wiring miEmailLogs_Click.
        /// </summary>
        internal virtual ToolStripMenuItem miEmailLogs
        {
            get
            {
                return _miEmailLogs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = miEmailLogs_Click;
                if (_miEmailLogs != null)
                {
                    _miEmailLogs.Click -= handler;
                }

                _miEmailLogs = value;
                if (_miEmailLogs != null)
                {
                    _miEmailLogs.Click += handler;
                }
            }
        }

        private ToolStripMenuItem _miEmailLogs;
        /// <summary>
        /// Two handlers move together here. Click opens the replication folder and MouseUp reacts
        /// to a right-button release, so both always follow the same menu item.
        /// </summary>
        internal virtual ToolStripMenuItem miRepFolderOpen
        {
            get
            {
                return _miRepFolderOpen;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = miRepFolderOpen_Click;
                System.Windows.Forms.MouseEventHandler handler1 = miRepFolderOpen_MouseUp;
                if (_miRepFolderOpen != null)
                {
                    _miRepFolderOpen.Click -= handler;
                    _miRepFolderOpen.MouseUp -= handler1;
                }

                _miRepFolderOpen = value;
                if (_miRepFolderOpen != null)
                {
                    _miRepFolderOpen.Click += handler;
                    _miRepFolderOpen.MouseUp += handler1;
                }
            }
        }

        private ToolStripMenuItem _miRepFolderOpen;
        internal virtual CheckBox chkRepNew
        {
            get
            {
                return withEventsField_chkRepNew;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_chkRepNew = value;
            }
        }

        private CheckBox withEventsField_chkRepNew;
        internal virtual CheckedListBox lstTbls
        {
            get
            {
                return withEventsField_lstTbls;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_lstTbls = value;
            }
        }

        private CheckedListBox withEventsField_lstTbls;
        internal virtual Label Label3
        {
            get
            {
                return withEventsField_Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_Label3 = value;
            }
        }

        private Label withEventsField_Label3;
        internal virtual TableLayoutPanel TableLayoutPanel1
        {
            get
            {
                return withEventsField_TableLayoutPanel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_TableLayoutPanel1 = value;
            }
        }

        private TableLayoutPanel withEventsField_TableLayoutPanel1;
        /// <summary>
        /// Same pattern for the None button, which unchecks every table.
        /// </summary>
        internal virtual Button btnNone
        {
            get
            {
                return _btnNone;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = btnNone_Click;
                if (_btnNone != null)
                {
                    _btnNone.Click -= handler;
                }

                _btnNone = value;
                if (_btnNone != null)
                {
                    _btnNone.Click += handler;
                }
            }
        }

        private Button _btnNone;
        /// <summary>
        /// Same pattern for the All button, which checks every table.
        /// </summary>
        internal virtual Button btnAll
        {
            get
            {
                return _btnAll;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler handler = btnAll_Click;
                if (_btnAll != null)
                {
                    _btnAll.Click -= handler;
                }

                _btnAll = value;
                if (_btnAll != null)
                {
                    _btnAll.Click += handler;
                }
            }
        }

        private Button _btnAll;

        // *** Class Variables ***
        private System.Collections.ArrayList _repTables;
        /// <summary>
        /// Section name used by every preference this dialog reads or writes. It is set once in the
        /// constructor.
        /// </summary>
        private string _sectionKey;

        // *** End Class Variables ***

        // *** Class Routines ***
        public dlgReplication() : base()
        {
            // _repTables starts empty and is filled only by SaveSettings, so any code that reads
            // it needs SaveSettings to have run first.
            _repTables = new System.Collections.ArrayList();
            _sectionKey = "LocalReplication";

            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Entry point for interactive use, and the order of steps matters. The controls are filled
        /// before the form is shown. ShowDialog blocks until DialogResult is set by
        /// ValidateAndClose. Only after that are the controls written back and the placement saved.
        /// </summary>
        internal void ShowReplicationSettings()
        {
            try
            {
                // _isClosing, _myName, _hasChanges and _isLoaded are baseDlg fields reset here.
                // With the designer name, _myName becomes "dlgReplication." including the trailing
                // dot.
                _isClosing = false;
                _myName = Name + ".";

                // ==========================================
                // Read the settings from the INI

                ReadSettings();
                // _hasChanges is cleared only after ReadSettings has filled the controls.
                _hasChanges = false;

                // ==========================================
                // Locate the form position
                Form f = this;
                // LocateMe and LocateMeSave take the form by ref. That is why a local variable
                // holds this, since this cannot be passed by ref.
                gForms.LocateMe(ref f, false, "", false, false);
                // _isLoaded is what ShowReplicationSettingsAfterConversion checks before saving
                // control values.
                _isLoaded = true;

                ShowDialog();
                // SaveSettings runs however the dialog was closed, so the checked tables and
                // replica path persist even when no replication was started.
                SaveSettings();

                // Save this current window placement
                Form s = this;
                gForms.LocateMeSave(ref s, "");
            }
            catch (Exception ex)
            {
                // Any failure lands here and is logged, including one from the preference reads
                // that ReadSettings makes outside its own try. If that failure happens before
                // ShowDialog, the dialog is never shown.
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        // *** End Class Routines ***

        internal void ShowReplicationSettingsAfterConversion(ref System.Collections.ArrayList repTables, string oldDBName, string newDBName)
        {
            // Runs a one-shot replication for a caller that supplies its own table list instead of
            // the checked list box. The finally block closes the form whether or not anything ran,
            // including when newDBName is empty. A null newDBName throws on .Length, and that
            // exception is logged.
            int numRecs = 0;
            try
            {
                // Is there a database name to worry about?
                if (newDBName.Length > 0)
                {
                    // Store the settings, only when they were loaded into this dialog.
                    if (_isLoaded)
                        SaveSettings();
                    // The current control values are saved first only when ShowReplicationSettings
                    // had loaded them. A dialog that was never shown therefore cannot overwrite
                    // stored preferences with blank controls.
                    string[] tblArray = gText.ArrayListToStringArray(ref repTables);

                    // Copies from oldDBName to newDBName using the caller's repTables, not
                    // _repTables. The fifth argument is false here, as in the two-way path of
                    // btnRepLocal_Click.
                    numRecs = (int)mData.ReplicateDatabases(ref oldDBName, ref newDBName, true, "", false, tblArray, "", "", false, false);
                    // The record count goes only to the log; no message box is shown on this path.
                    gLogs.WriteErrorLog(numRecs + " records were replicated from " + oldDBName + " to " + newDBName + ".", Conversions.ToString(false), false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Both reads sit outside the try, so a failure in them propagates to the caller's catch.
        /// AppAllTables returns pipe-separated names; for example "A|B|A" splits into three
        /// entries, and the Contains check below leaves two list items.
        /// </summary>
        private void ReadSettings()
        {
            string[] allTbls = gBase.AppAllTables(true).Split('|');
            string anInput = gPrefs.UserPrefRead(_sectionKey, "RepTables", false);
            int i = 0;
            try
            {
                var @checked = lstTbls;
                @checked.Items.Clear();
                @checked.CheckOnClick = true;

                // Add the database tables.
                foreach (string aString in allTbls)
                {
                    if (!@checked.Items.Contains(aString))
                        @checked.Items.Add(aString);
                }

                // Now mark the saved tables as checked.
                if (anInput.Length > 0)
                {
                    // Saved names are matched exactly against the listed items. For example, saved
                    // "Orders|Old" with items Orders and Customers checks only Orders, and "Old"
                    // disappears at the next save because SaveSettings rewrites the list from
                    // checked items only. With no saved value every table starts checked. That
                    // also happens after a save with nothing checked, because that save stores an
                    // empty string.
                    string[] chdArray = anInput.Split('|');
                    var loopTo = @checked.Items.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (chdArray.Contains(@checked.Items[i].ToString()))
                            @checked.SetItemChecked(i, true);
                    }
                }
                else
                    SelectTables(true);

                @checked = null;
                // The current database name comes from mData each time, never from preferences.
                txtCurDB.Text = mData.CurrentDatabase;
                anInput = gPrefs.UserPrefRead(_sectionKey, "LastLocalDB", false);
                // CompareString with false compares by character code, so paths that differ only
                // in letter case count as different. The replica box is filled only when the
                // stored path differs from the current database, so the current database is not
                // offered back as its own replica.
                if (Operators.CompareString(txtCurDB.Text, anInput, false) != 0)
                {
                    txtReplica.Text = anInput;
                }

                anInput = gPrefs.UserPrefRead(_sectionKey, "RepDBIsNew", false);
                // Only the exact string "1" checks the box. Anything else, including an empty
                // value, leaves it unchecked.
                chkRepNew.Checked = Operators.CompareString(anInput, "1", false) == 0;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            SelectTables(true);
        }

        private void btnNone_Click(object sender, EventArgs e)
        {
            SelectTables(false);
        }

        /// <summary>
        /// Checks or unchecks every item in lstTbls by index. Exceptions are swallowed, so a
        /// failure part-way through can leave a mix of checked and unchecked items.
        /// </summary>
        private void SelectTables(bool selectAll)
        {
            int cntr = 0;
            try
            {
                // Check or uncheck.
                cntr = 0;
                var @checked = lstTbls;
                var loopTo = @checked.Items.Count - 1;
                for (cntr = 0; cntr <= loopTo; cntr++)
                    @checked.SetItemChecked(cntr, selectAll);
                @checked = null;
            }
            catch (Exception)
            {
                // Errors are ignored here.
            }
        }

        /// <summary>
        /// Writes the three preferences, then rebuilds _repTables from the same pipe string it
        /// saved. The list used for the next replication therefore matches what ReadSettings will
        /// read back.
        /// </summary>
        private void SaveSettings()
        {
            string output = "0";
            try
            {
                if (chkRepNew.Checked)
                    output = "1";
                gPrefs.UserPrefSave(_sectionKey, "RepDBIsNew", output, false);
                gPrefs.UserPrefSave(_sectionKey, "LastLocalDB", txtReplica.Text, false);
                // Example: with Customers and Orders checked, the loop builds "Customers|Orders|"
                // and TrimEnd drops the trailing pipe before saving. With nothing checked the
                // saved value is empty, which leaves _repTables built from an empty string.
                output = "";
                {
                    var @checked = lstTbls;
                    foreach (var a in @checked.CheckedItems)
                        output += Conversions.ToString(a) + "|";
                }

                output = output.TrimEnd('|');
                gPrefs.UserPrefSave(_sectionKey, "RepTables", output, false);
                _repTables = gText.StringToArrayList(output, "|");
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnRepOpen_Click(object eventSender, EventArgs eventArgs)
        {
            ChooseReplica();
        }

        /// <summary>
        /// Passes the create-new checkbox state to CreateOrOpenDatabase. An empty result leaves the
        /// existing replica path in the text box unchanged.
        /// </summary>
        private void ChooseReplica()
        {
            bool newdb = chkRepNew.Checked;
            try
            {
                string dbFile = gBase.CreateOrOpenDatabase(newdb, true);
                if (dbFile.Length > 0)
                    txtReplica.Text = dbFile;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        private void btnRepLocal_Click(object eventSender, EventArgs eventArgs)
        {
            // ===========================================================================
            // Replicates all TABLES to another LOCAL database
            // ===========================================================================

            bool newdb = chkRepNew.Checked;
            // dbFile1 is the replica path and dbFile2 the current database, both taken from the
            // text boxes. An empty replica path ends the click before anything is saved.
            string dbFile1 = txtReplica.Text;
            string dbFile2 = txtCurDB.Text;
            int numRecs = 0;
            int numRecs1 = 0;
            try
            {
                if (dbFile1.Length <= 0)
                    return;
                // SaveSettings must run before the table array is built, because it is what
                // refreshes _repTables from the checked list.
                SaveSettings();

                // Check to see if this is the remote database
                if (newdb)
                {
                    // Create-new path: after confirmation, a one-way copy from the current
                    // database to the replica. Answering No does nothing.
                    if (MessageBox.Show("Ready to create the new Replica?", "Begin Replication?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string[] tblArray = gText.ArrayListToStringArray(ref _repTables);

                        // Replicate the current TO the remote.
                        numRecs = (int)mData.ReplicateDatabases(ref dbFile2, ref dbFile1, true, "", true, tblArray, "", "", false, false);
                        // A count of zero is reported as failure, so a creation that copies no
                        // records shows the error message. This path writes nothing to the log.
                        if (numRecs > 0)
                            MessageBox.Show("The new replica, " + dbFile1 + ", has been successfully created, with " + Strings.FormatNumber(numRecs, 0) + " records transferred.", "Replica Created");
                        else
                            MessageBox.Show("An error occurred trying to create the replica. Please choose a new location or name for this replica and try again.", "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Existing replica: two passes with the same table list, current to replica
                    // first and then replica back to current. These calls differ from the
                    // create-new call only in the fifth argument, false instead of true.
                    string[] tblArray = gText.ArrayListToStringArray(ref _repTables);

                    // Replicate the current TO the remote.
                    numRecs = (int)mData.ReplicateDatabases(ref dbFile2, ref dbFile1, true, "", false, tblArray, "", "", false, false);

                    // THEN replicate the remote TO the current.
                    numRecs1 = (int)mData.ReplicateDatabases(ref dbFile1, ref dbFile2, true, "", false, tblArray, "", "", false, false);
                    // Example: with 120 records copied out and 7 back, the message is two
                    // sentences joined by CR LF. The same text is shown in the box and written to
                    // the log.
                    string rMsg = numRecs + " records were replicated from " + dbFile2 + " to " + dbFile1 + ".\r\n" + numRecs1 + " records were replicated from " + dbFile1 + " to " + dbFile2 + ".";
                    MessageBox.Show(rMsg, "Replication Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gLogs.WriteErrorLog(rMsg, Conversions.ToString(false), false);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// Opens the folder through the shell only if it exists. DefaultReplicationFolder returns
        /// an empty string when it fails before building the path, and Directory.Exists on an empty
        /// string is false.
        /// </summary>
        private void miRepFolderOpen_Click(object sender, EventArgs e)
        {
            try
            {
                string repPath = DefaultReplicationFolder();
                if (System.IO.Directory.Exists(repPath))
                    Process.Start(repPath);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// If building or creating the path throws, the error is logged without being raised again
        /// and whatever repPath held is returned. That is an empty string if Combine failed, and
        /// otherwise a path that may not exist.
        /// </summary>
        private string DefaultReplicationFolder()
        {
            string repPath = "";
            try
            {
                string appName = gApp.AppTitleCustom;
                // The path ends with a separator and is built under the user's Personal folder
                // from the application's custom title; the folder is created on first use.
                repPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), appName, "_replication") + System.IO.Path.DirectorySeparatorChar;
                if (!System.IO.Directory.Exists(repPath))
                    System.IO.Directory.CreateDirectory(repPath);
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }

            return repPath;
        }

        /// <summary>
        /// A right-button release on the menu item copies the value of mData._RepPkgPassword to the
        /// clipboard; other buttons do nothing here. A left click still runs miRepFolderOpen_Click
        /// through the Click event. A null or empty value makes SetText throw, and that exception
        /// is logged.
        /// </summary>
        private void miRepFolderOpen_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    Clipboard.SetText(mData._RepPkgPassword);
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// Calls LogFileEmail with no local catch, so any exception it raises leaves this handler.
        /// </summary>
        private void miEmailLogs_Click(object sender, EventArgs e)
        {
            gLogs.LogFileEmail();
        }

        /// <summary>
        /// Unlike the email handler, failures while viewing the logs are caught and logged.
        /// </summary>
        private void miViewLogs_Click(object sender, EventArgs e)
        {
            try
            {
                gLogs.LogFileView();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, false, "");
            }
        }

        /// <summary>
        /// The form has no control box, so this Close button is the dialog's own way to return from
        /// ShowDialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ValidateAndClose();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog hides it and makes ShowDialog
        /// return, which lets ShowReplicationSettings continue with SaveSettings. _isClosing is set
        /// just before that.
        /// </summary>
        private void ValidateAndClose()
        {
            try
            {
                if (ValidateInput())
                {
                    _isClosing = true;
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true, "");
            }
        }

        /// <summary>
        /// The result gates ValidateAndClose. A false value keeps the dialog open.
        /// </summary>
        private bool ValidateInput()
        {
            bool retValue = false;
            try
            {
                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                gLogs.WriteToLog(ref ex, true, "");
            }

            return retValue;
        }
    }
}
